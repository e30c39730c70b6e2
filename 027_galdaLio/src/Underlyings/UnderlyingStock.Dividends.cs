/*
 * Models a stock underlying whose dividend figures are exposed by property key and written to and
 * read from a binary stream. InitDynamicProperties first lets the base class fill two lookup maps,
 * then replaces the dividend and type entries with this class's formatter and getter methods. Each
 * formatter returns display text, and each getter returns the raw value that the matching
 * formatter renders. WriteBinary and ReadBinaryData form a pair: a marker and a version are
 * followed by the base-class data, and reading rejects any stream whose marker differs. The static
 * helpers below wrap single calls to the chart, grid, drawing and database APIs.
 */
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.WhatIf;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Loader;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;

namespace galdaLio.Underlyings
{
  public class UnderlyingStock : Underlying
  {
    /// <summary>
    /// Fills the key-to-delegate maps once per instance. The early return checks only the formatted
    /// map, so a second call does nothing once any formatted entry exists. Each key is removed
    /// before it is added again because Dictionary.Add throws on a key the base class may already
    /// have registered. Remove on a missing key simply returns false, so these keys need not exist
    /// in the base maps.
    /// </summary>
    protected override void InitDynamicProperties()
    {
      if (this.m_formattedPropertiesMap == null)
        this.m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
      if (this.m_propertiesMap == null)
        this.m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
      if (this.m_formattedPropertiesMap.Count > 0)
        return;

      base.InitDynamicProperties();

      this.m_formattedPropertiesMap.Remove(Security.Properties.Type);
      this.m_formattedPropertiesMap.Remove(Security.Properties.ExpectedDividends);
      this.m_formattedPropertiesMap.Remove(Security.Properties.RealizedDividends);
      this.m_formattedPropertiesMap.Remove(Security.Properties.NextDividendDate);
      this.m_formattedPropertiesMap.Remove(Security.Properties.LastRealizedDividendsDate);
      this.m_formattedPropertiesMap.Remove(Security.Properties.DividendYield);
      this.m_formattedPropertiesMap.Remove(Security.Properties.DaysToNextDividendDate);
      this.m_formattedPropertiesMap.Remove(Security.Properties.NextDividendAmount);
      this.m_formattedPropertiesMap.Remove(Security.Properties.ExpectedDividends_AssetCurrency);
      this.m_formattedPropertiesMap.Remove(Security.Properties.RealizedDividends_AssetCurrency);

      this.m_propertiesMap.Remove(Security.Properties.Type);
      this.m_propertiesMap.Remove(Security.Properties.ExpectedDividends);
      this.m_propertiesMap.Remove(Security.Properties.RealizedDividends);
      this.m_propertiesMap.Remove(Security.Properties.NextDividendDate);
      this.m_propertiesMap.Remove(Security.Properties.LastRealizedDividendsDate);
      this.m_propertiesMap.Remove(Security.Properties.DividendYield);
      this.m_propertiesMap.Remove(Security.Properties.DaysToNextDividendDate);
      this.m_propertiesMap.Remove(Security.Properties.NextDividendAmount);
      this.m_propertiesMap.Remove(Security.Properties.ExpectedDividends_AssetCurrency);
      this.m_propertiesMap.Remove(Security.Properties.RealizedDividends_AssetCurrency);

      // The Type entry returns a fixed string from the resolver rather than reading any field.
      this.m_formattedPropertiesMap.Add(Security.Properties.Type, () => AssemblyResolver.DecodeString(2, 4, 330497734, null));
      this.m_formattedPropertiesMap.Add(Security.Properties.ExpectedDividends, new Func<string>(this.FormatExpectedDividends));
      this.m_formattedPropertiesMap.Add(Security.Properties.RealizedDividends, new Func<string>(this.FormatRealizedDividends));
      this.m_formattedPropertiesMap.Add(Security.Properties.NextDividendDate, new Func<string>(this.FormatNextDividendDate));
      this.m_formattedPropertiesMap.Add(Security.Properties.LastRealizedDividendsDate, new Func<string>(this.FormatLastRealizedDividendsDate));
      this.m_formattedPropertiesMap.Add(Security.Properties.DividendYield, new Func<string>(this.FormatDividendYield));
      this.m_formattedPropertiesMap.Add(Security.Properties.DaysToNextDividendDate, new Func<string>(this.FormatDaysToNextDividendDate));
      this.m_formattedPropertiesMap.Add(Security.Properties.NextDividendAmount, new Func<string>(this.FormatNextDividendAmount));
      this.m_formattedPropertiesMap.Add(Security.Properties.ExpectedDividends_AssetCurrency, new Func<string>(this.FormatExpectedDividendsAssetCurrency));
      this.m_formattedPropertiesMap.Add(Security.Properties.RealizedDividends_AssetCurrency, new Func<string>(this.FormatRealizedDividendsAssetCurrency));

      this.m_propertiesMap.Add(Security.Properties.Type, () => AssemblyResolver.DecodeString(5, 13, 330497729, null));
      this.m_propertiesMap.Add(Security.Properties.ExpectedDividends, new Func<object>(this.GetExpectedDividends));
      this.m_propertiesMap.Add(Security.Properties.RealizedDividends, new Func<object>(this.GetRealizedDividends));
      this.m_propertiesMap.Add(Security.Properties.NextDividendDate, new Func<object>(this.GetNextDividendDate));
      this.m_propertiesMap.Add(Security.Properties.LastRealizedDividendsDate, new Func<object>(this.GetLastRealizedDividendsDate));
      this.m_propertiesMap.Add(Security.Properties.DividendYield, new Func<object>(this.GetDividendYield));
      this.m_propertiesMap.Add(Security.Properties.DaysToNextDividendDate, new Func<object>(this.GetDaysToNextDividendDate));
      this.m_propertiesMap.Add(Security.Properties.NextDividendAmount, new Func<object>(this.GetNextDividendAmount));
      this.m_propertiesMap.Add(Security.Properties.ExpectedDividends_AssetCurrency, new Func<object>(this.GetExpectedDividendsAssetCurrency));
      this.m_propertiesMap.Add(Security.Properties.RealizedDividends_AssetCurrency, new Func<object>(this.GetRealizedDividendsAssetCurrency));
    }

    /// <summary>
    /// Returns the stored expected amount as it is, with no conversion applied.
    /// </summary>
    public override double ExpectedDividends_AssetCurrency
    {
      get
      {
        return this.m_expectedDividends;
      }
    }

    public override double RealizedDividends_AssetCurrency
    {
      get
      {
        // With no dividend schedule loaded, the realized total is 0 rather than an error.
        if (this.m_dividends == null)
          return 0.0;
        return FXOptionTouchCallWindow.GetTotalRealized<renlaVel.Dividends>(this.m_dividends, '\u0096', 133);
      }
    }

    public override double DividendYield
    {
      get
      {
        return this.m_dividendYield;
      }
    }

    public override double NextDividendAmount
    {
      get
      {
        return this.m_nextDividendAmount;
      }
    }

    public UnderlyingStock()
    {
      // Each constructor sets the type after the base constructor has run, so UNDERLYING_STOCK is
      // the value the field holds once construction ends. This also applies to copies made from
      // another instance.
      this.m_securityType = SecurityType.UNDERLYING_STOCK;
    }

    public UnderlyingStock(IDataFeed df, SymbolSelection ss)
      : base(df, ss)
    {
      this.m_securityType = SecurityType.UNDERLYING_STOCK;
    }

    public UnderlyingStock(UnderlyingStock rhs)
      : base(rhs)
    {
      this.m_securityType = SecurityType.UNDERLYING_STOCK;
    }

    internal override void WriteBinary(BinaryWriter writer)
    {
      try
      {
        // A null writer is logged and ignored, so callers get no exception and nothing is written.
        if (writer == null)
        {
          galdaLio.Resources.Security.LogMessage<object, zalneBex.Logger>(OptionFutureBinomialCall.ResolveLogger('ʪ', 763), OptionBAWCall.DecodeString(9, 3, 1462269212), 93, '|');
          return;
        }
        // The record is built in a separate memory buffer and copied into the caller's writer in
        // one step. The copy has to happen inside both using blocks, before disposing the inner
        // BinaryWriter also closes the buffer.
        using (MemoryStream memoryStream = new MemoryStream())
        {
          using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
          {
            // ReadBinaryData expects the first Int32 to be 342762119 and reads the next Int32 as
            // the version, so these two writes must stay first and in this order.
            OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(binaryWriter, 342762119, 865, 'ͤ');
            OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(binaryWriter, 1, 6, '\u0003');
            // The base-class state follows the two header values; ReadBinaryReaderBase reads it
            // back in the same sequence.
            this.SaveBinaryWriterBase(binaryWriter);
            UnderlyingFutureFendetix.WriteStreamData<MemoryStream, BinaryWriter>(writer, memoryStream, 997, 939);
          }
        }
      }
      catch (Exception ex)
      {
        // Failures are logged and swallowed. A partly built buffer is never copied, because the
        // copy step comes last in the try block.
        zalneBex.Logger.Iceberg.Error(ex);
      }
    }

    /// <summary>
    /// Rebuilds a stock from a full record. It returns null, after logging, when the stream is
    /// null, the marker does not match, or any exception is thrown.
    /// </summary>
    internal static UnderlyingStock ReadBinaryData(MemoryStream stream, bool initialiseUI)
    {
      try
      {
        if (stream == null)
        {
          galdaLio.Resources.Security.LogMessage<object, zalneBex.Logger>(OptionFutureBinomialCall.ResolveLogger('ǵ', 420), FXOptionPutWindowBarrierUpIn.LookupString(3, 5, 1070608390), 482, 'ǃ');
          return null;
        }
        // Rewinds to the start so that a stream whose position was left at its end after writing
        // can still be read.
        GenericComparer.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, 286, 'Š');
        // Disposing this BinaryReader also closes the caller's stream, so the stream cannot be
        // reused after this call.
        using (BinaryReader binaryReader = new BinaryReader(stream))
        {
          if (FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(binaryReader, 89, 15) != 342762119)
          {
            galdaLio.Resources.Security.LogMessage<object, zalneBex.Logger>(OptionFutureBinomialCall.ResolveLogger('Ř', 265), OptionBAWCall.DecodeString(6, 0, 1462269423), 176, '\u0091');
            return null;
          }
          UnderlyingStock underlyingStock = new UnderlyingStock();
          // The version is passed to the base reader, which can use it to decide which fields are
          // present.
          int version = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(binaryReader, 977, 903);
          underlyingStock.ReadBinaryReaderBase(binaryReader, version, initialiseUI);
          // Runs after every base field has been read, so the post-load step sees a fully
          // populated object.
          underlyingStock.INT_OnDeserialized();
          return underlyingStock;
        }
      }
      catch (Exception ex)
      {
        zalneBex.Logger.Iceberg.Error(ex);
        return null;
      }
    }

    private string FormatExpectedDividends()
    {
      return this.GetStrategyCurrencyString(this.ExpectedDividends);
    }

    private string FormatRealizedDividends()
    {
      return this.GetStrategyCurrencyString(this.RealizedDividends);
    }

    private string FormatNextDividendDate()
    {
      // When there is no schedule, or the helper returns DateTime.MinValue as its "no date" value,
      // the formatter shows an empty cell instead of a date.
      if (this.m_dividends == null)
        return string.Empty;
      DateTime nextDividendDate = DeltaConventionHelper.GetNextDividendDate<renlaVel.Dividends>(this.m_dividends, 967, 'Ί');
      if (galdaLio.Resources.Security.DatesEqual(nextDividendDate, DateTime.MinValue, 267, 'Ř'))
        return string.Empty;
      return nextDividendDate.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(5, typeof (GammaScalpingPut), 1921023402));
    }

    private string FormatLastRealizedDividendsDate()
    {
      if (this.m_dividends == null)
        return string.Empty;
      DateTime lastRealizedDate = PayoffChartTemplate.GetLastRealizedDate<renlaVel.Dividends>(this.m_dividends, 833, 787);
      if (galdaLio.Resources.Security.DatesEqual(lastRealizedDate, DateTime.MinValue, 53, 'f'))
        return string.Empty;
      return lastRealizedDate.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof (ChainViewMode), 1921023400));
    }

    private string FormatDividendYield()
    {
      // The yield is formatted with the invariant culture and then given a resolved suffix, so the
      // output does not depend on the user's locale.
      return this.m_dividendYield.ToString(AssemblyResolver.DecodeString(4, 14, 330496644, null), SuspendedStrategyData.GetInvariantCulture(387, 'Ǭ')) + FXOptionDoubleTouchWindow.ResolveString(8, 6, 827615510);
    }

    private string FormatDaysToNextDividendDate()
    {
      // The days value is fractional. For example, a next date ten days and twelve hours ahead
      // gives 10.5, which is then formatted with the resolved pattern.
      if (this.m_dividends == null)
        return string.Empty;
      DateTime nextDividendDate = DeltaConventionHelper.GetNextDividendDate<renlaVel.Dividends>(this.m_dividends, 968, '΅');
      if (galdaLio.Resources.Security.DatesEqual(nextDividendDate, DateTime.MinValue, 531, 'ɀ'))
        return string.Empty;
      // This uses the WhatIf subtraction helper, while GetDaysToNextDividendDate subtracts with
      // the DateTime operator.
      TimeSpan timeToNextDividend = WhatIfPlan.SubtractDates(nextDividendDate, PortfolioViewMarginsPieChartSettings.GetCurrentDate(351, 383), 536, 'ȵ');
      double days = timeToNextDividend.TotalDays;
      return days.ToString(UnderlyingForward.DecodeString(1195227025, 5, 13L));
    }

    private string FormatNextDividendAmount()
    {
      double nextDividendAmount = this.NextDividendAmount;
      // The next amount is formatted with the invariant culture, so the decimal separator stays
      // the same on every machine.
      return nextDividendAmount.ToString(PortfolioViewHistoryDataSettings.DecodeString(356351909, 12, 7, null), SuspendedStrategyData.GetInvariantCulture(399, 'Ǡ'));
    }

    private string FormatExpectedDividendsAssetCurrency()
    {
      // Both asset-currency formatters use the instance's own CurrencySymbol, not the strategy
      // currency used by FormatExpectedDividends and FormatRealizedDividends.
      return FXOptionFendetixBlackScholesCall.FormatCurrency<string>(this.ExpectedDividends_AssetCurrency, this.CurrencySymbol, 822, '̌');
    }

    private string FormatRealizedDividendsAssetCurrency()
    {
      return FXOptionFendetixBlackScholesCall.FormatCurrency<string>(this.RealizedDividends_AssetCurrency, this.CurrencySymbol, 650, 'ʰ');
    }

    private object GetExpectedDividends()
    {
      return this.ExpectedDividends;
    }

    private object GetRealizedDividends()
    {
      return this.RealizedDividends;
    }

    private object GetNextDividendDate()
    {
      // The getters use DateTime.MinValue for "no date" where the formatters return an empty
      // string, so sorting and filtering code can compare the raw values.
      if (this.m_dividends == null)
        return DateTime.MinValue;
      return DeltaConventionHelper.GetNextDividendDate<renlaVel.Dividends>(this.m_dividends, 762, 'ʷ');
    }

    private object GetLastRealizedDividendsDate()
    {
      if (this.m_dividends == null)
        return DateTime.MinValue;
      return PayoffChartTemplate.GetLastRealizedDate<renlaVel.Dividends>(this.m_dividends, 315, 361);
    }

    private object GetDividendYield()
    {
      return this.m_dividendYield;
    }

    private object GetDaysToNextDividendDate()
    {
      // Positive infinity means no upcoming dividend, so such rows sort after every finite day
      // count.
      if (this.m_dividends == null)
        return double.PositiveInfinity;
      DateTime nextDividendDate = DeltaConventionHelper.GetNextDividendDate<renlaVel.Dividends>(this.m_dividends, 664, '˕');
      if (galdaLio.Resources.Security.DatesEqual(nextDividendDate, DateTime.MinValue, 78, '\u001D'))
        return double.PositiveInfinity;
      TimeSpan timeToNextDividend = nextDividendDate - PortfolioViewMarginsPieChartSettings.GetCurrentDate(500, 468);
      return timeToNextDividend.TotalDays;
    }

    private object GetNextDividendAmount()
    {
      return this.NextDividendAmount;
    }

    private object GetExpectedDividendsAssetCurrency()
    {
      return this.ExpectedDividends_AssetCurrency;
    }

    private object GetRealizedDividendsAssetCurrency()
    {
      return this.RealizedDividends_AssetCurrency;
    }

    [SecuritySafeCritical]
    static UnderlyingStock()
    {
      // The static constructor runs once, before the first use of the type, so the resolver is
      // registered before any decoding call in this class.
      FXOptionBinaryCall.EnsureResolverRegistered();
    }

    /// <summary>
    /// Assigns the value to the parameter directly; the two key arguments do not affect the result.
    /// </summary>
    [SecuritySafeCritical]
    internal static void SetParameterValue<T0, T1>(T0 parameter, T1 value, short key1, short key2) where T0 : DbParameter
    {
      parameter.Value = value;
    }

    [SecuritySafeCritical]
    internal static Color MakeColor(int argb, short key1, int key2)
    {
      // Builds a Color from one packed ARGB integer, with alpha in the top byte.
      return Color.FromArgb(argb);
    }

    /// <summary>
    /// The double cast requires headerText to be a string or null; any other reference type throws
    /// InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static void SetColumnHeader<T0, T1>(T1 column, T0 headerText, char key1, short key2) where T0 : class where T1 : GridColumn
    {
      ((GridColumn) column).HeaderText = (string) (object) headerText;
    }

    [SecuritySafeCritical]
    internal static BarSerieInterface LoadBarSeries<T0>(T0 fileName, int key1, short key2) where T0 : class
    {
      // Because of the "as" cast, a fileName that is not a string is passed on as null.
      return BarSerieInterface.LoadFromFile(fileName as string);
    }

    [SecuritySafeCritical]
    internal static void SetStripLineBorderWidth<T0>(T0 stripLine, int borderWidth, char key1, short key2) where T0 : StripLine
    {
      stripLine.BorderWidth = borderWidth;
    }

    [SecuritySafeCritical]
    internal static void SetStripLineAlignment<T0>(T0 stripLine, StringAlignment alignment, char key1, int key2) where T0 : StripLine
    {
      // The XOR of the keys selects the property to set. For example, key1 ^ key2 = 3 gives case 0
      // and sets TextAlignment, and 4 gives case 1 and sets TextLineAlignment. Any other result
      // leaves the strip line unchanged.
      switch ((key1 ^ key2) - 3)
      {
        case 0:
          stripLine.TextAlignment = alignment;
          break;
        case 1:
          stripLine.TextLineAlignment = alignment;
          break;
      }
    }

    /// <summary>
    /// A plain set of appearance fields. Every field starts at its default (empty colors, zero
    /// widths and opacity, IsVisible false) until the caller assigns it.
    /// </summary>
    internal sealed class AppearanceSettings
    {
      internal Color BackColor;
      internal Color ForeColor;
      internal Color BorderColor;
      internal int BorderWidth;
      internal Color GradientColor;
      internal Color HoverColor;
      internal Color PressedColor;
      internal int Opacity;
      internal bool IsVisible;
      internal Color ShadowColor;
      internal Color TextColor;
      internal Color LineColor;

      internal AppearanceSettings()
      {
      }
    }
  }
}
