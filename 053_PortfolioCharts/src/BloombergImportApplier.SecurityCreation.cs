/*
 * Builds securities from Bloomberg import snapshots and holds small static accessors that read or
 * write one property only when two key arguments match. Each creator checks its inputs in turn and
 * returns null as soon as one fails. It then fills a DataFeed.SymbolSelection with lot size 1, a
 * point value derived from the snapshot's underlying price and the snapshot label as import
 * ticker, and registers the new security with the strategy context or, for warrants, with the
 * underlying. Each accessor computes the XOR of its two keys and acts only when that XOR equals
 * its own constant.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Portfolio;
using galdaLio.Options;

namespace PortfolioCharts
{
    internal sealed partial class BloombergImportApplier : SecurityBuilder
    {
        /// <summary>
        /// The runtime runs this static constructor once, before any member of the type is first
        /// used, so EnsureResourceResolver has run before any creator below.
        /// </summary>
        static BloombergImportApplier()
        {
            BloombergCurrencyForm.EnsureResourceResolver();
        }

        /// <summary>
        /// Wraps an existing underlying in a new UnderlyingETF and registers it with the context.
        /// The ref parameters are read but never reassigned. Returns null if the context, snapshot
        /// or underlying is null or fails its disposed check.
        /// </summary>
        public override Security CreateSecurityFromContext(
          ref StrategyContext context,
          ref Underlying underlying,
          ref OptionSeriesSnapshot snapshot)
        {
            if (context == null || IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.IsContextDisposed<StrategyContext>(context, 957, 951))
                return null;
            if (snapshot == null)
                return null;
            if (underlying == null || VarSettingsPanel.IsSecurityDisposed<Security>(underlying, 'Y', 'h'))
                return null;

            // The name comes from a decoded text combined with the underlying's security name, so
            // it differs from the label-based name used by CreateSecurityByLeg.
            string name = ExecutionHelper.FormatText<object, string>(BloombergRateRow.DecodeString(typeof(ValuePickerForm), 15L, 4, 785071687), JsonSerializerAdapter.GetSecurityName<Security>(underlying, 86, 64), '˅', 'ˮ');

            var symbolSelection = new DataFeed.SymbolSelection();
            SecurityBuilder.SetSymbolName<DataFeed.SymbolSelection, string>(symbolSelection, name, '͑', 'ͺ');
            symbolSelection.LotSize = 1.0;
            // The point value is computed from the snapshot price, not from the underlying's own
            // price.
            symbolSelection.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(snapshot.UnderlyingPrice, 607, 594);
            symbolSelection.ImportTicker = snapshot.Label;

            var etf = new UnderlyingETF();
            BloombergCurrencyForm2.SetSecurityName<string, Security>(etf, name, 'Ɂ', 609);
            etf.Symbol = symbolSelection;
            etf.Underlying = underlying;

            // AbortDownloadThread is called on the new security before it is added to the context,
            // and the same order is used in CreateSecurityByLeg.
            etf.AbortDownloadThread();
            context.AddSecurity(etf);
            return etf;
        }

        /// <summary>
        /// Creates a standalone UnderlyingStock whose symbol name, security name and import ticker
        /// are all snapshot.Label. The underlying argument is checked but never linked to the
        /// result, unlike in CreateSecurityFromContext.
        /// </summary>
        public override Security CreateSecurityByLeg(
          ref StrategyContext context,
          ref Underlying underlying,
          ref OptionSeriesSnapshot snapshot)
        {
            if (context == null || IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.IsContextDisposed<StrategyContext>(context, 328, 322))
                return null;
            if (snapshot == null)
                return null;
            if (underlying == null || VarSettingsPanel.IsSecurityDisposed<Security>(underlying, 'Ɍ', 'ɽ'))
                return null;

            var symbolSelection = new DataFeed.SymbolSelection();
            SecurityBuilder.SetSymbolName<DataFeed.SymbolSelection, string>(symbolSelection, snapshot.Label, '΅', 'ή');
            symbolSelection.LotSize = 1.0;
            symbolSelection.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(snapshot.UnderlyingPrice, 103, 106);
            symbolSelection.ImportTicker = snapshot.Label;

            var underlyingStock = new UnderlyingStock();
            BloombergCurrencyForm2.SetSecurityName<string, Security>(underlyingStock, snapshot.Label, '$', 4);
            underlyingStock.Symbol = symbolSelection;

            underlyingStock.AbortDownloadThread();
            context.AddSecurity(underlyingStock);
            return underlyingStock;
        }

        /// <summary>
        /// Creates a warrant call or put on the given underlying and adds it to that underlying
        /// rather than to a strategy context. It needs a snapshot whose series is not NONE, valid
        /// dividend and price values, and a last trade date that passes the IsAfter check against
        /// today.
        /// </summary>
        public override Security CreateCash(
          ref Underlying underlying,
          ref OptionSeriesSnapshot snapshot)
        {
            if (underlying == null || VarSettingsPanel.IsSecurityDisposed<Security>(underlying, 'ˁ', '˰'))
                return null;
            if (snapshot == null)
                return null;
            if (snapshot.Series == DataFeed.OptionSeries.NONE)
                return null;

            DateTime today = CharConverter.GetToday('ʤ', 724);
            if (!IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.IsValidValue(snapshot.Dividend, 174, 252))
                return null;
            if (!IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.IsValidValue(snapshot.UnderlyingPrice, 942, 1020))
                return null;
            if (!IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.IsAfter(snapshot.LastTradeDate, today, 984, 'ϸ'))
                return null;

            string priceFormat = PortfolioChartControl2.DecodeString(1773930877, 0, 'i', null);
            // When the underlying has decimal digits, a decoded placeholder in the format is
            // replaced by digits + 1 '#' signs. For example, 2 digits give "###", while 0 digits
            // leave the decoded format unchanged.
            if (JsonSerializerAdapter.GetPriceDecimalDigits<Security>(underlying, '\u0382', 996) > 0)
            {
                priceFormat = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.ReplaceText<string, string, string>(
                    priceFormat,
                    AttributeReader.DecodeString('\u0082', 7, typeof(ResourceAnchor), 1188598174),
                    new string('#', JsonSerializerAdapter.GetPriceDecimalDigits<Security>(underlying, 'ù', 159) + 1),
                    24,
                    83);
            }

            Option option = null;
            string name = string.Empty;
            // Any series other than CALL reaches the else branch and yields a WarrantPut, since
            // NONE was already rejected above.
            if (snapshot.Series == DataFeed.OptionSeries.CALL)
            {
                // The name is built from the dividend value, written with the price format and
                // culture from GetCulture, and from the last trade date formatted with a decoded
                // date pattern.
                name = SuspendedStrategy.FormatText<string, object, object>(PortfolioView2.DecodeString(8, 10, 6, 499292399), snapshot.Dividend.ToString(priceFormat, IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetCulture(974, 'ϐ')), JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011337, null, 1, typeof(VarSettingsPanel)), 189, 191), 825, 866);
                option = new WarrantCall();
            }
            else
            {
                name = SuspendedStrategy.FormatText<string, object, object>(ColorReader.DecodeString(typeof(IxroLio.Portfolio.Import.CsvImport), 14, 8, 1164517684), snapshot.Dividend.ToString(priceFormat, IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetCulture(71, 'Y')), JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011342, null, 6, typeof(ChartPanel.RefreshPhase)), 656, 658), 691, 744);
                option = new WarrantPut();
            }

            if (option == null)
                return null;

            var symbolSelection = new DataFeed.SymbolSelection();
            SecurityBuilder.SetSymbolName<DataFeed.SymbolSelection, string>(symbolSelection, name, '͍', 'ͦ');
            symbolSelection.LotSize = 1.0;
            symbolSelection.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(snapshot.UnderlyingPrice, 991, 978);
            symbolSelection.ImportTicker = snapshot.Label;

            // The option's strike is snapshot.Dividend, the same value shown in its name.
            option.Name = name;
            option.Strike = snapshot.Dividend;
            // UnderlyingPrice comes from underlying.Last, while the symbol's point value above
            // uses snapshot.UnderlyingPrice.
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = snapshot.LastTradeDate;
            option.Symbol = symbolSelection;
            // The 8 fixed decimal digits match the minimum tick of 1e-08, which is one unit in the
            // eighth decimal place.
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(1e-08);
            option.OptionPremiumConvention = underlying.OptionPremiumConvention;
            option.OptionDeltaConvention = underlying.OptionDeltaConvention;

            // The option is passed by ref, so AddOption may replace the reference that is returned
            // next.
            underlying.AddOption(ref option);
            return option;
        }

        public override bool TryAddImport(
          ref HashSet<string> imports,
          DbBloombergData data)
        {
            // Delegates to SecurityImporterBase.ImportBloombergData with its flag set to true and
            // passes the caller's set by ref.
            return SecurityImporterBase.ImportBloombergData(ref imports, true, data);
        }

        public override bool IsImportable(
          string ticker,
          DbBloombergData data)
        {
            // Returns false for every ticker and data value.
            return false;
        }

        /// <summary>
        /// Returns the portfolio's name only when key1 XOR key2 is 20, for example 'A' (65) with
        /// 85, and returns null otherwise.
        /// </summary>
        internal static string ResolveName<T0>(T0 portfolio, char key1, int key2) where T0 : PortfolioData
        {
            if ((key1 ^ key2) - 20 == 0)
                return portfolio.Name;
            return null;
        }

        internal static void SetGroupWatermark<T0, T1>(T0 row, T1 text, int key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow
            where T1 : class
        {
            // The text is assigned through an 'as string' cast, so a non-string argument sets the
            // watermark to null. Nothing is assigned unless the keys XOR to 75.
            if ((key2 ^ key1) - 75 == 0)
                row.WatermarkText = text as string;
        }

        internal static DevComponents.DotNetBar.ItemStyle GetAnalysisValue<T0>(T0 panel, char key1, int key2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            // Returns the panel's Style when the keys XOR to 15 and null for any other pair.
            if ((key1 ^ key2) - 15 == 0)
                return panel.Style;
            return null;
        }

        internal static DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable GetControlBoxStateColors<T0>(T0 colorTable, int key1, char key2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
        {
            // Returns the ControlBoxDefault color table only when the keys XOR to 20.
            if ((key2 ^ key1) - 20 == 0)
                return colorTable.ControlBoxDefault;
            return null;
        }

        internal static string GetAppDataPath(int key1, short key2)
        {
            // Returns calneVo.UserFolders.AppData only when the keys XOR to 101 and null
            // otherwise.
            if ((key2 ^ key1) - 101 == 0)
                return calneVo.UserFolders.AppData;
            return null;
        }

        internal static void SetCustomAxisLabels<T0, T1>(T1 point, T0 text, char key1, char key2)
            where T0 : class
            where T1 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            // A key XOR of 67 sets AxisLabel, 68 sets LabelFormat, and any other value leaves the
            // point untouched. A non-string text is assigned as null.
            switch ((key2 ^ key1) - 67)
            {
                case 0:
                    point.AxisLabel = text as string;
                    break;
                case 1:
                    point.LabelFormat = text as string;
                    break;
            }
        }

        internal static void SetPointColors<T0>(T0 point, Color color, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            // A key XOR of 74 sets the label background color, 75 sets the marker border color,
            // and any other value changes nothing.
            switch ((key1 ^ key2) - 74)
            {
                case 0:
                    point.LabelBackColor = color;
                    break;
                case 1:
                    point.MarkerBorderColor = color;
                    break;
            }
        }
    }
}
