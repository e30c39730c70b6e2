/*
 * Represents a stock underlying: it adds dividend values on top of the base Underlying and saves
 * and restores itself in a tagged binary form. InitDynamicProperties fills two lookup maps keyed
 * by property. One map holds lambdas that return display strings and the other holds lambdas that
 * return raw values. Because the lambdas read fields only when invoked, they always reflect the
 * current dividend state. SerializeState writes a header and version ahead of the base state, and
 * LoadBinary checks that header before letting the base class read the rest. Failures in both
 * paths are logged and not rethrown.
 */
using System;
using System.IO;
using System.Collections.Generic;

using renlaVel;

using zalneBex;

using DataFeed;

using DevComponents.DotNetBar.SuperGrid.Style;

namespace galdaLio
{
  using Resources;
  using Underlyings;

  /// <summary>
  /// Every constructor sets the security type to Stock, so the Type entries added in
  /// InitDynamicProperties report Stock.
  /// </summary>
  public class UnderlyingStock
    : Underlying
  {
    public override double ExpectedDividends_AssetCurrency { get { return m_expectedDividends; } }

    /// <summary>
    /// Yields 0 when no dividend data is attached.
    /// </summary>
    public override double RealizedDividends_AssetCurrency { get { return m_dividends != null ? m_dividends.RealizedAmount : 0; } }

    public override double DividendYield { get { return m_dividendYield; } }

    public override double NextDividendAmount { get { return m_nextDividendAmount; } }

    /// <summary>
    /// Builds both maps only once: if the formatted map already has entries, the method returns and
    /// neither map changes. Only the formatted map's count is checked, not the raw map's.
    /// </summary>
    protected override void InitDynamicProperties()
    {
      if (m_formattedPropertiesMap == null)
        m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

      if (m_propertiesMap == null)
        m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

      if (m_formattedPropertiesMap.Count > 0)
        return;

      // The base class fills both maps first. The dividend keys are then removed and re-added so
      // the stock lambdas replace the base ones. Without the removal, Dictionary.Add would throw
      // on the duplicate keys. Remove on an absent key just returns false.
      base.InitDynamicProperties();

      m_formattedPropertiesMap.Remove(Security.Properties.Type);
      m_formattedPropertiesMap.Remove(Security.Properties.ExpectedDividends);
      m_formattedPropertiesMap.Remove(Security.Properties.RealizedDividends);
      m_formattedPropertiesMap.Remove(Security.Properties.NextDividendDate);
      m_formattedPropertiesMap.Remove(Security.Properties.LastRealizedDividendsDate);
      m_formattedPropertiesMap.Remove(Security.Properties.DividendYield);
      m_formattedPropertiesMap.Remove(Security.Properties.DaysToNextDividendDate);
      m_formattedPropertiesMap.Remove(Security.Properties.NextDividendAmount);
      m_formattedPropertiesMap.Remove(Security.Properties.ExpectedDividends_AssetCurrency);
      m_formattedPropertiesMap.Remove(Security.Properties.RealizedDividends_AssetCurrency);

      m_propertiesMap.Remove(Security.Properties.Type);
      m_propertiesMap.Remove(Security.Properties.ExpectedDividends);
      m_propertiesMap.Remove(Security.Properties.RealizedDividends);
      m_propertiesMap.Remove(Security.Properties.NextDividendDate);
      m_propertiesMap.Remove(Security.Properties.LastRealizedDividendsDate);
      m_propertiesMap.Remove(Security.Properties.DividendYield);
      m_propertiesMap.Remove(Security.Properties.DaysToNextDividendDate);
      m_propertiesMap.Remove(Security.Properties.NextDividendAmount);
      m_propertiesMap.Remove(Security.Properties.ExpectedDividends_AssetCurrency);
      m_propertiesMap.Remove(Security.Properties.RealizedDividends_AssetCurrency);

      m_formattedPropertiesMap.Add(Security.Properties.Type, () => m_securityType.ToString());

      m_formattedPropertiesMap.Add(Security.Properties.ExpectedDividends, () => GetStrategyCurrencyString(ExpectedDividends));

      m_formattedPropertiesMap.Add(Security.Properties.RealizedDividends, () => GetStrategyCurrencyString(RealizedDividends));

      // Yields an empty string when there is no dividend data or when the date equals
      // DateTime.MinValue. The raw map uses DateTime.MinValue for "no date".
      m_formattedPropertiesMap.Add(Security.Properties.NextDividendDate, () =>
      {
        if (m_dividends != null)
        {
          DateTime lastRealizedDividendsDate = m_dividends.NextDividendDate;
          if (!MathExt.AreClose(lastRealizedDividendsDate, DateTime.MinValue))
            return lastRealizedDividendsDate.ToString("dd.MM.yyyy");
        }

        return string.Empty;
      });

      m_formattedPropertiesMap.Add(Security.Properties.LastRealizedDividendsDate, () =>
      {
        if (m_dividends != null)
        {
          DateTime lastRealizedDividendsDate = m_dividends.LastRealizedDividendsDate;
          if (!MathExt.AreClose(lastRealizedDividendsDate, DateTime.MinValue))
            return lastRealizedDividendsDate.ToString("dd.MM.yyyy");
        }

        return string.Empty;
      });

      // For example, a yield of 2.5 gives "2.50" followed by the percent sign, with the decimal
      // separator taken from the tooltip format provider.
      m_formattedPropertiesMap.Add(Security.Properties.DividendYield, () => m_dividendYield.ToString("0.00", Resources.TradeTooltip.TradeTooltipFormatProviderInstance) + Resources.PortfolioData.PercentSign);

      m_formattedPropertiesMap.Add(Security.Properties.DaysToNextDividendDate, () =>
      {
        if (m_dividends != null)
        {
          DateTime nextDividendDate = m_dividends.NextDividendDate;
          if (!MathExt.AreClose(nextDividendDate, DateTime.MinValue))
          {
            // The day count is fractional and is negative for past dates. The format rounds it to
            // a whole number and wraps negatives in parentheses: -2.6 days becomes "(3)", and
            // 1234.4 becomes "1,234".
            TimeSpan diff = nextDividendDate - Resources.PortfolioData.TimeProviderCurrentTime;
            double days = diff.TotalDays;
            return days.ToString("#,##0;(#,##0)");
          }
        }

        return string.Empty;
      });

      // Shows three decimals, so 0.4 becomes "0.400".
      m_formattedPropertiesMap.Add(Security.Properties.NextDividendAmount, () => NextDividendAmount.ToString("0.000", Resources.TradeTooltip.TradeTooltipFormatProviderInstance));

      m_formattedPropertiesMap.Add(Security.Properties.ExpectedDividends_AssetCurrency, () => CurrencySymbol.WithParentheses(ExpectedDividends_AssetCurrency));

      m_formattedPropertiesMap.Add(Security.Properties.RealizedDividends_AssetCurrency, () => CurrencySymbol.WithParentheses(RealizedDividends_AssetCurrency));

      m_propertiesMap.Add(Security.Properties.Type, () => m_securityType);
      m_propertiesMap.Add(Security.Properties.ExpectedDividends, () => ExpectedDividends);
      m_propertiesMap.Add(Security.Properties.RealizedDividends, () => RealizedDividends);

      m_propertiesMap.Add(Security.Properties.NextDividendDate, () =>
      {
        if (m_dividends != null)
          return m_dividends.NextDividendDate;

        // The DateTime.MinValue fallback matches the sentinel the formatted lambdas test for.
        return DateTime.MinValue;
      });

      m_propertiesMap.Add(Security.Properties.LastRealizedDividendsDate, () =>
      {
        if (m_dividends != null)
          return m_dividends.LastRealizedDividendsDate;

        return DateTime.MinValue;
      });

      m_propertiesMap.Add(Security.Properties.DividendYield, () => m_dividendYield);

      m_propertiesMap.Add(Security.Properties.DaysToNextDividendDate, () =>
      {
        if (m_dividends != null)
        {
          DateTime nextDividendDate = m_dividends.NextDividendDate;
          if (!MathExt.AreClose(nextDividendDate, DateTime.MinValue))
          {
            TimeSpan diff = nextDividendDate - Resources.PortfolioData.TimeProviderCurrentTime;
            double days = diff.TotalDays;
            return days;
          }
        }

        // With no next date, the result is PositiveInfinity, which compares greater than any real
        // day count.
        return double.PositiveInfinity;
      });

      m_propertiesMap.Add(Security.Properties.NextDividendAmount, () => NextDividendAmount);
      m_propertiesMap.Add(Security.Properties.ExpectedDividends_AssetCurrency, () => ExpectedDividends_AssetCurrency);
      m_propertiesMap.Add(Security.Properties.RealizedDividends_AssetCurrency, () => RealizedDividends_AssetCurrency);
    }

    /// <summary>
    /// LoadBinary uses this constructor before it reads the stored state.
    /// </summary>
    public UnderlyingStock()
    {
      m_securityType = SecurityType.Stock;
    }

    public UnderlyingStock(IDataFeed df, SymbolSelection ss)
      : base(df, ss)
    {
      m_securityType = SecurityType.Stock;
    }

    /// <summary>
    /// The base copy constructor copies the shared state, and the security type is then set again
    /// here.
    /// </summary>
    public UnderlyingStock(UnderlyingStock rhs)
      : base(rhs)
    {
      m_securityType = SecurityType.Stock;
    }

    #region Infrastructure

    /// <summary>
    /// Writes into a private buffer first, so the finished block can be handed to
    /// MemoryStreamExt.Save in one call along with the two marker characters. A null writer is
    /// logged. Any exception is logged and not rethrown.
    /// </summary>
    internal override void SerializeState(BinaryWriter bw)
    {
      try
      {
        if (bw != null)
        {
          using (MemoryStream ms = new MemoryStream())
          using (BinaryWriter writer = new BinaryWriter(ms))
          {
            // LoadBinary checks this header value before reading anything else. The version
            // written next is passed to ReadBinaryReaderBase so the base class can read the
            // matching layout.
            writer.Write(0x146E2287);
            writer.Write(1);

            SaveBinaryWriterBase(writer);

            MemoryStreamExt.Save(bw, ms, 'τ', 'χ');
          }
        }
        else
          Logger.Iceberg.Error("Serializing null BinaryWriter!");
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }
    }

    /// <summary>
    /// Returns null when the stream is null, the header does not match, or any exception occurs.
    /// isOrderChainElement is passed unchanged to the base reader.
    /// </summary>
    internal static UnderlyingStock LoadBinary(MemoryStream ms, bool isOrderChainElement)
    {
      UnderlyingStock retVal = null;

      try
      {
        if (ms != null)
        {
          // Rewinds the stream so reading starts at the header whatever position the caller left
          // it at.
          ms.Seek(0, SeekOrigin.Begin);

          // Disposing the BinaryReader also closes ms, so the caller cannot use the stream after
          // this method returns.
          using (BinaryReader br = new BinaryReader(ms))
          {
            if (br.ReadInt32() == 0x146E2287)
            {
              UnderlyingStock stock = new UnderlyingStock();
              int version = br.ReadInt32();
              stock.ReadBinaryReaderBase(br, version, isOrderChainElement);
              // Runs only after the base fields are restored, so any post-load setup sees the
              // complete state.
              stock.INT_OnDeserialized();
              retVal = stock;
            }
            else
              Logger.Iceberg.Error("Deserialization of reversed stock data included in price-time pair failed (data ignored)!");
          }
        }
        else
          Logger.Iceberg.Error("Deserializing null MemoryStream!");
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
        // Resets the result so a failure in any step, including INT_OnDeserialized, yields null
        // rather than a partly loaded object.
        retVal = null;
      }

      return retVal;
    }

    #endregion
  }
}
