/*
 * Exposes chart settings stored on the template held by objectProperties.TemplateHolder, so each
 * property reads from and writes to the current template rather than to fields of the control.
 * When no template is held, getters fall back to fixed defaults or null, and setters skip the
 * template write, though SelectedChartGroup still notifies and PriceElement still saves its price
 * type. Some setters have side effects: the open-position line is redrawn, the orders-to-the-right
 * change goes through SetOrdersToTheRight, and the price element is also saved per current id. The
 * symbol helpers and DisplaySymbol turn the current selections into the text shown on the chart
 * background.
 */
using calneVo;
using lorreRia;
using renlaVel;
using beeOptimizer;
using beeScripts;
using App.Charting;
using DataFeed;
using PrinoTec.EasyScript;
using StockChartDX;
using static StockChartDX.Indicators;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using MetaStockDataFeed;
using TradingRoom;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        public bool DisplayOpenPositionLine
        {
            // With no template the line counts as shown, so the default here is true.
            get { return objectProperties.TemplateHolder.Value?.DisplayOpenPositionLine ?? true; }
            set
            {
                if (objectProperties.TemplateHolder.Value != null)
                {
                    objectProperties.TemplateHolder.Value.DisplayOpenPositionLine = value;
                    // The redraw runs only after a template exists and has taken the new value, so
                    // toggling without a template neither changes nor redraws anything.
                    RedrawOpenPositionLine(false, true);
                }
            }
        }

        public bool IncludeDrawingsInTemplate
        {
            // Like the open-position line, drawings default to included when no template is held.
            get { return objectProperties.TemplateHolder.Value?.IncludeDrawings ?? true; }
            set
            {
                if (objectProperties.TemplateHolder.Value != null)
                    objectProperties.TemplateHolder.Value.IncludeDrawings = value;
            }
        }

        public bool OrdersToTheRight
        {
            get { return objectProperties.TemplateHolder.Value?.OrdersToTheRight ?? false; }
            // The write is handed to SetOrdersToTheRight instead of being set here, so any
            // template check and redraw live in that method.
            set { SetOrdersToTheRight(value, true); }
        }

        public ChartPriceElement PriceElement
        {
            // The getter does not read the template: it reports BidAskMedian only when the profit/loss
            // price stored for the current id is MEDIAN, and Last for every other value.
            get { return ((ChartSettingsForm.GetProfitLossPrice(objectProperties.CurrentId.Value) == ProfitLossPrice.MEDIAN) ? ChartPriceElement.BidAskMedian : ChartPriceElement.Last); }
            set
            {
                // Writes are ignored while data is loading, so neither the stored profit/loss
                // price nor the template changes during a load.
                if (LoadingData.Value)
                    return;

                // Any value other than Last or BidAskMedian falls through the switch and is stored
                // as LAST, which matches the getter reporting Last for everything not MEDIAN.
                ProfitLossPrice w = ProfitLossPrice.LAST;
                switch (value)
                {
                    case ChartPriceElement.Last: w = ProfitLossPrice.LAST; break;
                    case ChartPriceElement.BidAskMedian: w = ProfitLossPrice.MEDIAN; break;

                }

                // The price type is saved under the current id even when no template is held; only
                // the template copy below depends on one.
                ObjectPropertiesDialog.SetProfitLossPriceType(objectProperties.CurrentId.Value, w);

                if (objectProperties.TemplateHolder.Value != null)
                    objectProperties.TemplateHolder.Value.PriceElement = value;
            }
        }

        public bool ShowTradingAccount
        {
            get { return objectProperties.TemplateHolder.Value?.ShowOrdersAccount ?? false; }
            set
            {
                if (objectProperties.TemplateHolder.Value != null)
                    objectProperties.TemplateHolder.Value.ShowOrdersAccount = value;
            }
        }

        public ConcurrentDictionary<Guid, TChartIndicator> Indicators
        {
            // Returns null when no template is held, so callers must check before enumerating or
            // adding indicators.
            get { return objectProperties.TemplateHolder.Value?.Indicators; }
            
        }

        /// <summary>
        /// Also null without a template.
        /// </summary>
        public List<Trade> ManualChartOrders { get { return objectProperties.TemplateHolder.Value?.ManualChartOrders; } }


        ConcurrentDictionary<string, ChartHLine> GetHorizontalLines()
        {
            // Null without a template, like the other collection accessors here.
            return objectProperties.TemplateHolder.Value?.HLines;
        }

        public calneVo.ChartGroup SelectedChartGroup
        {
            get { return objectProperties.TemplateHolder.Value?.ChartGroup; }
            set
            {
                if (objectProperties.TemplateHolder.Value != null)
                    objectProperties.TemplateHolder.Value.ChartGroup = value;
                // Raised even when no template is held and the assignment was skipped.
                NotifyChartChanged();
            }
        }

        public Guid OptionsStrategyLinkID
        {
            // The is-test is false for null, so Guid.Empty comes back when no template is held.
            get { return objectProperties.TemplateHolder.Value is ChartTemplate? objectProperties.TemplateHolder.Value.OptionsStrategyLinkID :  Guid.Empty; }
            set
            {
                if (objectProperties.TemplateHolder.Value is ChartTemplate)
                    objectProperties.TemplateHolder.Value.OptionsStrategyLinkID = value;
            }
        }

        public ChartSignalsStyle SignalsStyle
        {
            get { return objectProperties.TemplateHolder.Value?.SignalsStyle; }
            set
            {
                // The setter uses the same is-test, so without a template the new style is dropped
                // while the getter keeps returning null.
                if (objectProperties.TemplateHolder.Value is ChartTemplate)
                    objectProperties.TemplateHolder.Value.SignalsStyle = value;
            }
        }

        public ChartBacktestSettings BacktestSettings { get { return objectProperties.TemplateHolder.Value?.BacktestSettings; } }

        public ChartStrategySettings StrategySettings { get { return objectProperties.TemplateHolder.Value?.StrategySettings; } }

        public ConcurrentDictionary<StockChartDX.PriceStyleEnum, PriceStyleParameters> PriceStyleParametersMap{ get { return objectProperties.TemplateHolder.Value?.PriceStyleParametersMap; }}

        public bool ShowIndicatorsLongNames
        {
            get { return objectProperties.TemplateHolder.Value?.ShowIndicatorsLongNames ?? false; }
            set
            {
                if (objectProperties.TemplateHolder.Value == null)
                    return;

                objectProperties.TemplateHolder.Value.ShowIndicatorsLongNames = value;
            }
        }


        public SymbolSelection EffectiveOrdersSymbol
        {
            // Falls back to the chart's own symbol when no separate orders symbol is set.
            get { return OrdersSymbolSelection ?? SymbolSelection; }
        }

        internal OpenPosition GetOpenPosition()
        {
            return openPosition.Value;
        }

        public string GetSymbol()
        {
            // Each missing link in the chain yields an empty string instead of null; a stored
            // symbol such as "A|B" is returned as "A:B".
            return ChartSelection == null ? "" : (ChartSelection.SymbolSelection == null ? "" : (ChartSelection.SymbolSelection.Symbol == null ? "" : ChartSelection.SymbolSelection.Symbol.Replace("|", ":")));
        }

        public string GetPrevSymbol()
        {
            // Same conversion as GetSymbol, but applied to currentSelection rather than
            // ChartSelection.
            return currentSelection == null ? "" : (currentSelection.SymbolSelection == null ? "" : (currentSelection.SymbolSelection.Symbol == null ? "" : currentSelection.SymbolSelection.Symbol.Replace("|", ":")));
        }

        public string DisplaySymbol
        {
            get
            {
                // Copied to a local once so every later read in this getter sees the same
                // selection.
                ChartSelection chartSelection = ChartSelection;

                if (chartSelection == null || chartSelection.SymbolSelection == null)
                    return "";

                // Background text switched off means no label at all, not just the raw symbol.
                if (!EnableBackgroundText)
                    return "";

                string displaySymbol = "";
                string dataFeed = "", account = "", symbol = "", ordersSymbol = "";

                // ShowBackgroundSymbol picks the raw symbol; otherwise the name comes from
                // HeikinAshiStyleEditor.GetSymbolName.
                symbol = ShowBackgroundSymbol ? chartSelection.SymbolSelection.Symbol : HeikinAshiStyleEditor.GetSymbolName(chartSelection.SymbolSelection);

                SymbolSelection ordersSelection = OrdersSymbolSelection;

                // Without a separate orders selection, feed and account come from the chart's own
                // selection and no orders symbol is added.
                if (ordersSelection == null)
                {
                    dataFeed = DataFeed.AvailableDataFeeds.GetByChartSelection(chartSelection)?.DataFeedName; // a selection's feed is looked up by AvailableDataFeeds

                    if (ShowTradingAccount)
                    {
                        var broperparams = chartSelection.SymbolSelection.BrokerOrderParameters;
                        account = broperparams != null ? broperparams.ToString() : null;
                    }
                }
                else
                {
                    dataFeed = ordersSelection.DataFeed;

                    // An orders feed is wrapped in the localized format only when it is non-empty.
                    if (!string.IsNullOrEmpty(dataFeed))
                        dataFeed = string.Format(Resources.ctlChart.LocalizedText066(), dataFeed);

                    if (ShowTradingAccount)
                    {
                        var broperparams = ordersSelection.BrokerOrderParameters;
                        account = broperparams != null ? broperparams.ToString() : null;
                    }

                    ordersSymbol = ShowBackgroundSymbol ? ordersSelection.Symbol : HeikinAshiStyleEditor.GetSymbolName(ordersSelection);
                }

                // Parts are joined in a fixed order of account, data feed, orders symbol, and
                // empty parts are skipped.
                List<string> ar = new List<string>();

                if (!string.IsNullOrEmpty(account))
                    ar.Add(account);

                if (!string.IsNullOrEmpty(dataFeed))
                    ar.Add(dataFeed);

                if (!string.IsNullOrEmpty(ordersSymbol))
                    ar.Add(ordersSymbol);

                if (ar.Count > 0)
                    displaySymbol = String.Join(" - ", ar);

                // For symbol "X" with account "ACC" and feed "F" and no orders selection, the
                // parts join to "ACC - F" and the result is "X ACC - F"; with no parts, only "X"
                // is returned.
                if (string.IsNullOrEmpty(displaySymbol))
                    return symbol;

                return string.Format("{0} {1}", symbol, displaySymbol);
            }
        }
    }
}
