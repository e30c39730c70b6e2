/*
 * Converts chart periodicity settings into a minute-count TimeFrame and builds a chart Serie from
 * a bar interface, using that conversion for the serie's timeframe. BuildSerie calls GetTimeFrame,
 * then copies bars into a time-keyed sorted list, shifting duplicate timestamps so that each key
 * is unique. The remaining static helpers each pass a single property access or call through to
 * another component, and their key and flag arguments play no part in the result. A nested holder
 * class groups the controls of one chart option group.
 */
using fenviLin;
using calneVo;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security;

namespace ChartDialogs
{
    internal static class ChartExtensions
    {
        /// <summary>
        /// Returns a minute count cast to TimeFrame, e.g. HOUR with Interval 4 gives 60 * 4 = 240,
        /// and MINUTE with Interval 15 gives 15.
        /// </summary>
        public static TimeFrame GetTimeFrame(this ChartSelection templateItem)
        {
            TimeFrame timeframe;
            switch (templateItem.Periodicity)
            {
                case Periodicity.MINUTE:
                    timeframe = (TimeFrame)templateItem.Interval;
                    break;
                case Periodicity.HOUR:
                    timeframe = (TimeFrame)(60 * templateItem.Interval);
                    break;
                // DAY, WEEK and MONTH ignore Interval, so a 2-day selection still maps to 1440.
                case Periodicity.DAY:
                    timeframe = (TimeFrame)(60 * 24);
                    break;
                case Periodicity.WEEK:
                    timeframe = (TimeFrame)(60 * 24 * 7);
                    break;
                // A month is counted as 31 days, giving 44640 minutes.
                case Periodicity.MONTH:
                    timeframe = (TimeFrame)(60 * 24 * 31);
                    break;
                // Any other periodicity yields TimeFrame.Unknown rather than throwing.
                default:
                    timeframe = TimeFrame.Unknown;
                    break;
            }

            return timeframe;
        }

        /// <summary>
        /// Same mapping as GetTimeFrame, applied to a PeriodicityPair, so changes to one mapping
        /// should be mirrored here.
        /// </summary>
        public static TimeFrame GetPairTimeFrame(this PeriodicityPair timingPeriodicityPair)
        {
            TimeFrame timeframe;
            switch (timingPeriodicityPair.Periodicity)
            {
                case Periodicity.MINUTE:
                    timeframe = (TimeFrame)timingPeriodicityPair.Interval;
                    break;
                case Periodicity.HOUR:
                    timeframe = (TimeFrame)(60 * timingPeriodicityPair.Interval);
                    break;
                case Periodicity.DAY:
                    timeframe = (TimeFrame)(60 * 24);
                    break;
                case Periodicity.WEEK:
                    timeframe = (TimeFrame)(60 * 24 * 7);
                    break;
                case Periodicity.MONTH:
                    timeframe = (TimeFrame)(60 * 24 * 31);
                    break;
                default:
                    timeframe = TimeFrame.Unknown;
                    break;
            }

            return timeframe;
        }

        /// <summary>
        /// Reads bars in index order, keys each by its time and wraps the result with the
        /// selection's symbol, name and computed timeframe.
        /// </summary>
        public static Serie BuildSerie(this BarSerieInterface barSerieInterface, ChartSelection templateItem)
        {
            var timeFrame = templateItem.GetTimeFrame();
            var barSeries = new SortedList<DateTime, Bar>();
            var numberOfBars = barSerieInterface.Count;

            for (var barIndex = 0; barIndex < numberOfBars; ++barIndex)
            {
                var barInterface = barSerieInterface[barIndex];
                var dateTime = barInterface.DateTime;
                var fixedSecondsBarFeed = false;

                // SortedList.Add throws on a duplicate key, so a colliding time is pushed forward
                // 10 ms until free; three bars at 09:30:00 become 09:30:00.000, .010 and .020.
                for (; barSeries.ContainsKey(dateTime); dateTime = dateTime.AddMilliseconds(10.0))
                    fixedSecondsBarFeed = true;

                // The shifted time is written back into the source bar only when a collision
                // occurred, so the bar object agrees with its list key.
                if (fixedSecondsBarFeed)
                    barInterface.DateTime = dateTime;

                barSeries.Add(dateTime, new Bar(barInterface));
            }

            return new Serie(templateItem.SymbolSelection.Symbol, templateItem.SymbolSelection.Name, templateItem.SymbolSelection.Symbol, barSeries, timeFrame);
        }

        [SecuritySafeCritical]
        internal static string GetTradesDisplayText(TradesAndVolumesDisplayItem item, char key, short flag)
        {
            return item.AsText();
        }

        [SecuritySafeCritical]
        internal static void SetRightDrawingStyle<T>(T parameters, FootprintDrawingStyle candlesFootprintDrawingStyle, short key, short flag)
            where T : CandlesFootprintParameters
        {
            parameters.RightDrawingStyle = candlesFootprintDrawingStyle;
        }

        /// <summary>
        /// The point is passed by ref because Point is a struct; without ref only a copy would
        /// change.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetPointX(ref Point point, int x, short key, int flag)
        {
            point.X = x;
        }

        [SecuritySafeCritical]
        internal static string GetObjectTextValue<TItem, TChart>(TChart stockChartControl, TItem item, int key, short flag)
            where TItem : class
            where TChart : StockChartControl
        {
            // The item is cast through object to string, so any non-string item throws
            // InvalidCastException.
            return stockChartControl.GetObjectText((string)(object)item);
        }

        [SecuritySafeCritical]
        internal static bool IsInfiniteValue(double value, short key, short flag)
        {
            return double.IsInfinity(value);
        }

        [SecuritySafeCritical]
        internal static void SetProgressMaximum<T>(T progressBar, int maximum, char key, char flag)
            where T : DevComponents.DotNetBar.Controls.ProgressBarX
        {
            progressBar.Maximum = maximum;
        }

        [SecuritySafeCritical]
        internal static string GetElementText<T>(T selectionProvider, char key, int flag)
            where T : AreaSeriesIdentifier
        {
            return selectionProvider.Element;
        }

        /// <summary>
        /// All three generic arguments are cast to string the same way, so each must be a string at
        /// run time.
        /// </summary>
        [SecuritySafeCritical]
        internal static string ShowOpenDialogPath<T0, T1, T2>(T2 dataPath, T0 message, T1 caption, short key, short flag)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            return beeUI.Globals.OpenDialog((string)(object)dataPath, (string)(object)message, (string)(object)caption);
        }

        [SecuritySafeCritical]
        internal static IDataFeed GetDataFeed<T>(T info, short key, int flag)
            where T : SymbolSelection
        {
            return DataManager.SelectDataFeed(info);
        }

        /// <summary>
        /// Returns DimGray whatever the arguments are.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color ResolveColor(int key, char flag)
        {
            return Color.DimGray;
        }

        [SecuritySafeCritical]
        internal static string GetPriceStyleText(PriceStyleEnum item, char key, short flag)
        {
            return item.AsText();
        }

        /// <summary>
        /// Reads the strategy's stop-and-reverse avoidance flag directly from the settings object.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool GetAvoidStopAndReverse<T>(T settings, char key, short flag)
            where T : StrategySettings
        {
            return settings.AvoidStopAndReverse;
        }

        /// <summary>
        /// Holds references to one group's checkboxes, panel and combo box; the constructor leaves
        /// every field null, so the caller must assign them before use.
        /// </summary>
        internal sealed class ChartGroupControls
        {
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.Controls.CheckBoxX FirstCheckBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX SecondCheckBox;
            internal DevComponents.DotNetBar.PanelEx OptionsPanel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx OptionsComboBox;

            internal ChartGroupControls()
            {
            }
        }
    }
}
