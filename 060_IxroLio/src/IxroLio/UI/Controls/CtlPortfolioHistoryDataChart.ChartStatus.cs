/*
 * Holds the nested ChartStatus helpers and the enums that select a chart mode and tag chart
 * series. Each ChartStatus method passes its arguments straight to one library member (a grid
 * column builder, a cell formatter, the garbage collector, an option chain lookup, a form or
 * control property) and returns the result. The trailing key and salt parameters are ignored
 * everywhere except in GetSymbolLabel, where they pick the returned field. The methods share no
 * state, so they can be called in any order.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using calneVo;
using galdaLio;

using elbeRen;
using static System.StringComparer;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart :AbstractPartControl
    {

        #region Helper classes

        public partial class ChartStatus
        {
            /// <summary>
            /// Only panel and columns reach DailyRealizedDividend.CreateGridColumns; key and salt
            /// have no effect.
            /// </summary>
            internal static void BuildGridColumns<TPanel>(TPanel panel, object[] columns, short key, short salt) where TPanel : GridPanel
            {
                DailyRealizedDividend.CreateGridColumns(panel, columns);
            }

            /// <summary>
            /// The value is cast through object to string, so a null value sets a null
            /// FormattedValue, and any non-string reference throws InvalidCastException.
            /// </summary>
            internal static void SetFormattedValue<TValue, TArgs>(TArgs args, TValue value, short key, int salt) where TValue : class where TArgs : GridGetCellFormattedValueEventArgs
            {
                args.FormattedValue = (string)(object)value;
            }

            internal static int ResolveMaxGeneration(short key, char salt)
            {
                return GC.MaxGeneration;
            }

            /// <summary>
            /// The generation and mode go to GC.Collect unchanged; a generation below zero makes
            /// GC.Collect throw ArgumentOutOfRangeException.
            /// </summary>
            internal static void CollectGarbage(int generation, GCCollectionMode mode, short key, short salt)
            {
                GC.Collect(generation, mode);
            }

            /// <summary>
            /// The name is cast to string the same way as in SetFormattedValue before the lookup,
            /// so a non-string name throws before GetElement runs.
            /// </summary>
            internal static OptionChainElement FindOptionChainElement<TName, TChain>(TChain chain, TName name, DateTime expiry, double strike, OptionSeries series, int key, int salt) where TName : class where TChain : OptionChain
            {
                return chain.GetElement((string)(object)name, expiry, strike, series);
            }

            internal static string GetSymbolLabel<TSelection>(TSelection selection, int key, short salt) where TSelection : SymbolSelection
            {
                // The selector is (salt XOR key) minus 12, so only XOR results of 12 or 13 return
                // a value. For example, key 5 and salt 9 give 12, selector 0, and the Name; key 0
                // and salt 13 give selector 1 and the Sector; any other pair returns null.
                switch ((salt ^ key) - 12)
                {
                    case 0:
                        return selection.Name;
                    case 1:
                        return selection.Sector;
                    default:
                        return null;
                }
            }

            internal static ElementStyle GetBackgroundStyle<TControl>(TControl control, char key, short salt) where TControl : VisualControlBase
            {
                return control.BackgroundStyle;
            }

            internal static StrategyRedrawMode GetRedrawMode<TContext>(TContext context, int key, int salt) where TContext : StrategyContext
            {
                return context.RedrawMode;
            }

            /// <summary>
            /// The result is the collection's current Count, read once per call.
            /// </summary>
            internal static int GetItemCount<TCollection>(TCollection collection, short key, short salt) where TCollection : CollectionBase
            {
                return collection.Count;
            }

            internal static MouseEventArgs GetMouseArgs<TArgs>(TArgs args, char key, int salt) where TArgs : GridCellClickEventArgs
            {
                return args.MouseEventArgs;
            }

            internal static void SetTopMost<TForm>(TForm form, bool topMost, char key, int salt) where TForm : Form
            {
                form.TopMost = topMost;
            }

            /// <summary>
            /// The amount comes entirely from the security's GetAmountByPriceQuantity for the given
            /// price and quantity.
            /// </summary>
            internal static double ComputeSecurityAmount<TSecurity>(TSecurity security, double price, double quantity, char key, char salt) where TSecurity : Security
            {
                return security.GetAmountByPriceQuantity(price, quantity);
            }
        }
        /// <summary>
        /// The integer values are set explicitly, so converting a stored number back to this enum
        /// keeps its meaning.
        /// </summary>
        public enum ChartType
        {
            /// <summary>
            /// Displays a history of the selected portfolio
            /// </summary>
            Portfolio = 0,
            /// <summary>
            /// Display a history of the selected strategy
            /// </summary>
            Strategy = 1,
            /// <summary>
            /// Display a history of the greeks for the summary of all strategies in the selected portfolio
            /// </summary>
            Greeks = 2,
            Mesh = 3, // 053's ctlViewHistoryMesh (info panel of the mesh view)
            Values = 4 // 053's HistoryChartForm.Window (the mode its form opens the chart in)
        }

        /// <summary>
        /// Each member is a distinct power of two from 1 up to 33554432, so members combine with
        /// bitwise OR and are tested with HasFlag or a mask. For example, Delta | Gamma is 192, and
        /// 192 &amp; Gamma is non-zero.
        /// </summary>
        [Flags]
        public enum HistoryChartSeries
        {
            AtNowUnAccounted = 1,
            AtNow = 2,
            UnRealized = 4,
            Realized = 8,
            MarkToMarket = 16,
            Commitment = 32,
            Delta = 64,
            Gamma = 128,
            Theta = 256,
            Vega = 512,
            Rho = 1024,
            ValueAtRisk = 2048,
            AtNowUnAccountedAverage = 4096,
            // 053's ctlViewHistoryMesh tags its mesh chart's series with these (and HistProfits_Product for its strategy charts)
            GAMMA = 8192, DEST_DELTA = 16384, SPEED = 32768, VEGA = 65536, PNL = 131072, FEES = 262144, VOLUME = 524288,
            VOLATIILITY = 1048576, PRICE = 2097152, THETA = 4194304, DELTA = 8388608, ETA = 16777216, HistProfits_Product = 33554432
        }
        #endregion Helper classes


    }
}
