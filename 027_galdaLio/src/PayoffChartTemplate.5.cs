/*
 * Static helpers for the payoff chart, each doing one action: picking a series color, reading an
 * Int32 from bytes, looking up an option chain element, setting a trading class, setting a grid
 * line color, sleeping, or reading a bar date. Each acts only when the XOR of its two key
 * arguments equals a fixed constant. Otherwise the call does nothing or returns a fallback value.
 * The helpers share no state and can be called in any order.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms.DataVisualization.Charting;

using DataFeed;

namespace galdaLio
{
    /// <summary>
    /// 期权策略的模板
    /// </summary>
    public partial class PayoffChartTemplate
    {
        #region

        /// <summary>
        /// 图标的情况
        /// </summary>
        public enum InfoBarData
        {
            AtExpiry_AtNow = 0,
            Probability_Exercise = 1
        }

        /// <summary>
        /// Values after DPD get no explicit numbers, so OpenInterest is 2, GammaExposure 3 and
        /// GexHistory 4. The Display names give readable labels for the last three.
        /// </summary>
        public enum VerticalOverlay
        {
            None = 0,
            DPD = 1,
            [Display(Name = "Open Interest")]
            OpenInterest,
            [Display(Name = "Gamma Exposure")]
            GammaExposure,
            [Display(Name = "GEX History")]
            GexHistory
        }


        /// <summary>
        /// 线条的颜色情况
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Color ChooseSeriesColor(short key, char seriesKey)
        {
            Color retC = new Color();
            // The XOR result minus 34 picks the color. For example, key 40 and seriesKey 10 give
            // 40^10=34, so case 0 and RoyalBlue. Any other difference falls to default.
            switch ((key ^ seriesKey) - 34)
            {
                case 0:
                {
                    retC = Color.RoyalBlue;
                    break;
                }
                case 1:
                {
                    retC = Color.Lime;
                    break;
                }
                case 2:
                {
                    retC = Color.Teal;
                    break;
                }
                default:
                {
                    // A parameterless Color is the empty color, whose IsEmpty is true.
                    retC = new Color();
                    break;
                }
            }
            return retC;
        }

        /// <summary>
        /// 解包数据
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int ReadInt32FromBytes(byte[] bytes, int startIndex, short key1, short key2)
        {
            // This value is returned unchanged when the keys don't match, so callers get 12
            // instead of data from the array.
            int value = 12;
            if ((key1 ^ key2) == 68)
            {
                // Reads four bytes from startIndex in the machine's byte order. It throws if bytes
                // is null or fewer than four bytes remain.
                value = System.BitConverter.ToInt32(bytes, startIndex);
            }
            return value;
        }


        [System.Security.SecuritySafeCritical]
        internal static OptionChainElement FindOptionElement<T0, T1>(T0 chain, T1 tradingClass, DateTime expiry, double strike, OptionSeries series, int key1, short key2)
            where T0 : OptionChain
            where T1 : class
        {
            object element = null;
            if ((key2 ^ key1) == 58)
            {
                // The cast through object needs tradingClass to be a string or null, or it throws
                // InvalidCastException. The later as turns any result that isn't an
                // OptionChainElement into null.
                element = chain.GetElement((string)(object)tradingClass, expiry, strike, series);
            }
            return element as OptionChainElement;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyTradingClass<T0, T1>(T1 selection, T0 tradingClass, short key1, short key2)
            where T0 : class
            where T1 : DataFeed.OptionChainTradingClassExpirySelection
        {
            if ((key1 ^ key2) == 42)
            {
                selection.TradingClass = (string)(object)tradingClass;
            }
        }

        /// <summary>
        /// 设置网格线的颜色
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ApplyLineColor<T0>(T0 grid, Color color, short key1, short key2)
            where T0 : Grid
        {
            if ((key2 ^ key1) == 31)
            {
                grid.LineColor = color;
            }
        }

        /// <summary>
        /// 阻塞指定的毫秒数
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SleepAndAccumulate(int milliseconds, short key1, char key2)
        {
            if ((key1 ^ key2) == 126)
            {
                Thread.Sleep(milliseconds);
            }
        }

        /// <summary>
        /// K线的日期
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DateTime ReadBarDate<T0>(T0 bar, short key1, short key2)
            where T0 : BarInterface
        {
            // default(DateTime) is DateTime.MinValue, which callers receive when the keys don't
            // match.
            DateTime date = default(DateTime);
            if ((key2 ^ key1) == 124)
            {
                date = bar.Date;
            }
            return date;
        }
        #endregion

    }
}
