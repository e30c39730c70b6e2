/*
 * Static forwarding helpers let sidebar code read and set chart, option-evaluator, strategy and
 * spread-view members, look up data feeds, and write formatted errors through one call each. Most
 * helpers pass straight through to a single member. The two dispatchers instead turn an action
 * code and a key into one ribbon or view command.
 */
using miraFen;
using lorreRia;
using zalneBex;
using lorriTix;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Strategies;
using brameDor.Forms;
using DataFeed;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using System;
using System.Windows.Forms;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class ctlSidebarExpert
    {
        internal static bool ReadSidebarVisible<T0>(T0 chart, short key1, char key2) where T0 : ctlChart
        {
            return chart.IsSidebarVisible;
        }

        /// <summary>
        /// The comparison is strict, so equal times return false; DateTime compares ticks only, so
        /// Kind is ignored.
        /// </summary>
        internal static bool IsEarlier(DateTime first, DateTime second, char key1, short key2)
        {
            return first < second;
        }

        internal static OptionEvaluatorInput GetChart3DXInput<T0>(T0 evaluator, char key1, short key2) where T0 : ctlOptionEvaluator
        {
            return evaluator.Chart3D_XInput;
        }

        /// <summary>
        /// The cast through object makes any non-string reference fail at run time with
        /// InvalidCastException, while null passes through as a null format.
        /// </summary>
        internal static void LogError<T0, T1, T2>(T1 logger, T0 format, T2 argument, int key1, char key2) where T0 : class where T1 : Logger
        {
            logger.ErrorFormat((string)(object)format, argument);
        }

        /// <summary>
        /// The same cast applies here: the name must be a string or null.
        /// </summary>
        internal static IDataFeed FindDataFeed<T0>(T0 name, char key1, char key2) where T0 : class
        {
            return AvailableDataFeeds.GetByName((string)(object)name);
        }

        internal static AppDomain GetCurrentDomain(int key1, int key2)
        {
            return AppDomain.CurrentDomain;
        }

        internal static void SetChart3DZInput<T0, T1>(T1 evaluator, T0 input, int key1, short key2) where T0 : OptionEvaluatorInput where T1 : ctlOptionEvaluator
        {
            evaluator.Chart3D_ZInput = input;
        }

        internal static SuspendedStrategyData LoadSuspendedData<T0>(T0 context, short key1, short key2) where T0 : StrategyContext
        {
            return context.GetSuspendedData();
        }

        internal static void ProcessSpreadView<T0>(T0 view, short action, int key) where T0 : ctlSpreadViewControl
        {
            // XOR the action with the key and subtract 53. For example, action 54 with key 0 gives
            // 1, which calls ShowInvalidData. Any result outside 0 to 3 does nothing.
            switch ((action ^ key) - 53)
            {
                case 0:
                    view.SetZScoreAutoLevels();
                    break;
                case 1:
                    view.ShowInvalidData();
                    break;
                case 2:
                    view.ExportData();
                    break;
                case 3:
                    view.ResetZoom();
                    break;
            }
        }

        internal static void DrawChartOverlays<T0>(T0 chart, short action, char key) where T0 : ctlChart
        {
            // The offset here is 123. For example, action 126 with key 2 gives 124, so the result
            // is 1 and RibbonDrawErrorChannels runs; any result outside 0 to 2 does nothing.
            switch ((action ^ key) - 123)
            {
                case 0:
                    chart.RibbonLoadTemplate();
                    break;
                case 1:
                    chart.RibbonDrawErrorChannels();
                    break;
                case 2:
                    chart.RibbonDrawFibonacciRetracements();
                    break;
            }
        }

        internal static void LoadStrategyFromPortfolio<T0>(T0 strategy, bool value, int key1, int key2) where T0 : ctlStrategy
        {
            strategy.LoadFromPortfolio(value);
        }
    }
}
