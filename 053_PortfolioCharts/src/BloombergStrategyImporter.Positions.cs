/*
 * Builds securities from Bloomberg option-panel settings and registers them. BuildPosition creates
 * an ETF named from a looked-up label plus the underlying's name. BuildHedgePosition creates a
 * stock named by the caption. CreateForward creates a call or put warrant and attaches it to the
 * underlying. Each builder returns null when its inputs are null or reported unavailable;
 * otherwise it fills a SymbolSelection with lot size 1, a rounded point value from Baseline and
 * the caption as import ticker. The static helpers below read or write one property only when
 * their two key arguments combine to a fixed value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Tools;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Options;


namespace PortfolioCharts
{
  internal sealed partial class BloombergStrategyImporter : SecurityImporterBase
  {
    public BloombergStrategyImporter()
    {
    }

    /// <summary>
    /// The new ETF is linked to both the symbol and the given underlying, then added to the context
    /// and returned.
    /// </summary>
    public override Security BuildPosition(ref StrategyContext context, ref Underlying underlying, ref OptionPanelState settings)
    {
      if (context == null || CashFlowValueResolver.IsUnavailable<StrategyContext>(context, '\u0013', '\u0018'))
        return null;
      if (settings == null || underlying == null)
        return null;
      if (PortfolioSettingsControl2.IsUnavailable<Security>(underlying, 565, 527))
        return null;

      // The same name goes to both the symbol and the ETF, so the two stay consistent.
      string name = ExecutionHelper.Concat<object, string>(PortfolioTabView2.LookupString(1879562398, typeof(ChartDashboardPart.LabelKey), 4, 'D'), PortfolioHistoryForm.GetSecurityName<Security>(underlying, 347, 334), 'ƹ', 461);

      SymbolSelection symbol = new SymbolSelection();
      PortfolioGridControl.SetSymbolName<SymbolSelection, string>(symbol, name, 240, 'È');
      symbol.LotSize = 1d;
      symbol.PointValue = PortfolioAnalysisControl2.ApplyRounding(settings.Baseline, 912, 'Ο');
      symbol.ImportTicker = settings.Caption;

      UnderlyingETF etf = new UnderlyingETF();
      ChartPartControl2.ApplySecurityName<string, Security>(etf, name, 708, 689);
      etf.Symbol = symbol;
      etf.Underlying = underlying;

      etf.AbortDownloadThread();
      context.AddSecurity(etf);
      return etf;
    }

    /// <summary>
    /// Unlike BuildPosition, the stock takes its name straight from settings.Caption and is not
    /// linked to the underlying.
    /// </summary>
    public override Security BuildHedgePosition(ref StrategyContext context, ref Underlying underlying, ref OptionPanelState settings)
    {
      if (context == null || CashFlowValueResolver.IsUnavailable<StrategyContext>(context, '\u001C', '\u0017'))
        return null;
      if (settings == null || underlying == null)
        return null;
      if (PortfolioSettingsControl2.IsUnavailable<Security>(underlying, 556, 534))
        return null;

      SymbolSelection symbol = new SymbolSelection();
      PortfolioGridControl.SetSymbolName<SymbolSelection, string>(symbol, settings.Caption, 34, '\u001A');
      symbol.LotSize = 1d;
      symbol.PointValue = PortfolioAnalysisControl2.ApplyRounding(settings.Baseline, 534, 'ș');
      symbol.ImportTicker = settings.Caption;

      UnderlyingStock stock = new UnderlyingStock();
      ChartPartControl2.ApplySecurityName<string, Security>(stock, settings.Caption, 207, 186);
      stock.Symbol = symbol;

      stock.AbortDownloadThread();
      context.AddSecurity(stock);
      return stock;
    }

    /// <summary>
    /// The warrant is not added to a context; it is registered through underlying.AddOption
    /// instead. It is rejected when Series is NONE, when Padding or Baseline fails the number
    /// check, or when EndDate falls before today. Padding serves as the strike.
    /// </summary>
    public override Security CreateForward(ref Underlying underlying, ref OptionPanelState settings)
    {
      if (underlying == null || PortfolioSettingsControl2.IsUnavailable<Security>(underlying, 78, 116))
        return null;
      if (settings == null || settings.Series == OptionSeries.NONE)
        return null;

      DateTime today = GallalorImport.GetToday('\u0096', 213);
      if (!ctlGreeksHistogram.IsValidNumber(settings.Padding, 451, 'Ƕ'))
        return null;
      if (!ctlGreeksHistogram.IsValidNumber(settings.Baseline, 149, '\u00A0'))
        return null;
      if (ExecutionHelper.IsBefore(settings.EndDate, today, 'ɛ', 578))
        return null;

      // When the underlying has price decimals, a decoded piece plus decimals+1 '#' characters is
      // appended. For example, 2 price decimals append "###".
      string priceFormat = frmHedgeSettings.GetString(634196060, 0, 1, 9);
      if (PortfolioGridControl.GetPriceDecimals<Security>(underlying, 755, 743) > 0)
        priceFormat = HedgeSettingsPanel2.ConcatStrings<string, string, string>(priceFormat, ctlCommitmentPieChart.DecodeString(1864659044, 2, null), new string('#', PortfolioGridControl.GetPriceDecimals<Security>(underlying, 467, 455) + 1), (char)303, 352);

      Option option;
      string name;
      // Only CALL yields a WarrantCall; any other series that passed the NONE check yields a
      // WarrantPut. Both names combine the strike, formatted with priceFormat and a culture, and
      // the formatted expiry date.
      if (settings.Series == OptionSeries.CALL)
      {
        name = ctlCashFlowByExpiryHistogram.FormatText<string, object, object>(ctlCommitmentPieChart.DecodeString(1864659001, 0, null), settings.Padding.ToString(priceFormat, PayoffSettingsPanel.GetCulture('Ɗ', 508)), CashFlowValueResolver.FormatDate<string>(ref settings.EndDate, Import.DateFormatPattern(null, 7, 375084177, null), 767, 657), 'ʏ', '˱');
        option = new WarrantCall();
      }
      else
      {
        name = ctlCashFlowByExpiryHistogram.FormatText<string, object, object>(KeyHelpers.GetText(3, 15L, 10, 1133357442), settings.Padding.ToString(priceFormat, PayoffSettingsPanel.GetCulture('ì', 154)), CashFlowValueResolver.FormatDate<string>(ref settings.EndDate, Import.DateFormatPattern(null, 7, 375084177, null), 711, 681), '-', 'S');
        option = new WarrantPut();
      }

      SymbolSelection symbol = new SymbolSelection();
      PortfolioGridControl.SetSymbolName<SymbolSelection, string>(symbol, name, 547, 'ț');
      symbol.LotSize = 1d;
      symbol.PointValue = PortfolioAnalysisControl2.ApplyRounding(settings.Baseline, 277, 'Ě');
      symbol.ImportTicker = settings.Caption;

      option.Name = name;
      option.Strike = settings.Padding;
      option.UnderlyingPrice = underlying.Last;
      option.ExpiryDate = settings.EndDate;
      option.Symbol = symbol;
      // The 1e-08 minimum tick is one unit in the eighth decimal, which matches the 8 fixed
      // decimal digits.
      option.SetFixedPriceDecimalDigits(8);
      option.SetFixedMinTick(1e-08);
      // The conventions are copied from the underlying so the warrant prices premium and delta the
      // same way.
      option.OptionPremiumConvention = underlying.OptionPremiumConvention;
      option.OptionDeltaConvention = underlying.OptionDeltaConvention;

      underlying.AddOption(ref option);
      return option;
    }

    /// <summary>
    /// Delegates to ImportBloombergData with the flag set to true. IsValidTicker, by contrast,
    /// returns false for any input.
    /// </summary>
    public override bool ContainsTicker(ref HashSet<string> usaSymbols, DbBloombergData bloombergData)
    {
      return ImportBloombergData(ref usaSymbols, true, bloombergData);
    }

    public override bool IsValidTicker(string codBloombergData, DbBloombergData bloombergData) => false;

    /// <summary>
    /// Sets Step only when key2 XOR key1 equals 107; any other key pair leaves input unchanged.
    /// </summary>
    internal static void SetEvaluatorStep<T0>(T0 input, double step, char key1, char key2) where T0 : OptionEvaluatorInput
    {
      if ((key2 ^ key1) - 107 == 0)
        input.Step = step;
    }

    /// <summary>
    /// Falls back to a height of 10 unless key2 XOR key1 equals 73.
    /// </summary>
    internal static int GetChartsHeight<T0>(T0 settings, int key1, short key2) where T0 : FrmExportSettings
    {
      if ((key2 ^ key1) - 73 != 0)
        return 10;
      return settings.ChartsHeight;
    }

    /// <summary>
    /// A key result of 0 sets Name and 1 sets Tooltip; any other result does nothing. Because text
    /// is cast with as, a non-string argument assigns null.
    /// </summary>
    internal static void ApplyItemNameAndTooltip<T0, T1>(T1 item, T0 text, short key1, char key2) where T0 : class where T1 : BaseItem
    {
      switch ((key2 ^ key1) - 3)
      {
        case 0:
          item.Name = text as string;
          break;
        case 1:
          item.Tooltip = text as string;
          break;
      }
    }

    /// <summary>
    /// The colour is applied only for the single key pair whose XOR is 123.
    /// </summary>
    internal static void SetChartSecondaryColor<T0>(T0 chart, Color color, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
    {
      if ((key2 ^ key1) - 123 == 0)
        chart.BackSecondaryColor = color;
    }

    /// <summary>
    /// Returns null instead of the settings' histogram unless key1 XOR key2 equals 55.
    /// </summary>
    internal static galdaLio.Portfolio.PortfolioViewMarginsHistogramSettings GetMarginsHistogram<T0>(T0 settings, char key1, short key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings
    {
      if ((key1 ^ key2) - 55 != 0)
        return null;
      return settings.MarginsHistogram;
    }

    /// <summary>
    /// A failed key check reports the symbols as equal. Otherwise both values are held as
    /// SymbolSelection, so the comparison uses that type's == rather than the reference comparison
    /// a bare generic parameter would get.
    /// </summary>
    internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, short key1, short key2) where T0 : SymbolSelection where T1 : SymbolSelection
    {
      if ((key1 ^ key2) - 56 != 0)
        return true;
      SymbolSelection left = first;
      SymbolSelection right = second;
      return left == right;
    }

    /// <summary>
    /// A failed key check yields default(Color), the empty colour, rather than the control's back
    /// colour.
    /// </summary>
    internal static Color GetControlBackColor<T0>(T0 control, char key1, short key2) where T0 : Control
    {
      if ((key2 ^ key1) - 2 != 0)
        return default(Color);
      return control.BackColor;
    }
  }
}
