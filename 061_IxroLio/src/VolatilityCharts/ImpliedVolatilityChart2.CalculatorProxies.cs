/*
 * Static wrappers that each make one framework or library call and hand back its result. Most of
 * them read, set or invoke a single member of their first argument. The generic parameters are
 * constrained to concrete types, so each call binds at compile time to the constraint type's
 * member. They share no state and need no call order.
 */
namespace VolatilityCharts
{
    using DataFeed;
using System;
    using System.Reflection;
    using System.Security;

    internal sealed partial class ImpliedVolatilityChart2 : global::IxroLio.UI.AbstractPartControl
    {
        [SecuritySafeCritical]
        internal static Delegate RemoveDelegate<T0, T1>(T0 source, T1 value, short key1, short key2) where T0 : Delegate where T1 : Delegate
        {
            // The result is a new delegate with the last matching occurrence of value's invocation
            // list removed. It is null when nothing remains, and source itself when value is not
            // found, so callers must store what is returned.
            return Delegate.Remove(source, value);
        }

        [SecuritySafeCritical]
        internal static void SetCalcEnabled<T0>(T0 calculator, bool enabled, char key1, short key2) where T0 : global::elbeRen.OptionCalc
        {
            calculator.CalcEnabled = enabled;
        }

        [SecuritySafeCritical]
        internal static double ComputeOptionVolatility<T0, T1>(T0 underlying, global::DataFeed.OptionSeries series, T1 symbol, DateTime from, DateTime to, double defaultVolatility, char key1, char key2) where T0 : global::galdaLio.Underlyings.Underlying where T1 : class
        {
            // The symbol is cast with as, so a T1 that is not a string reaches GetOptionVolatility
            // as null instead of throwing. The other arguments pass through unchanged.
            return underlying.GetOptionVolatility(series, symbol as string, from, to, defaultVolatility);
        }

        [SecuritySafeCritical]
        internal static bool IsPointVisibleInLegend<T0>(T0 point, char key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            return point.IsVisibleInLegend;
        }

        [SecuritySafeCritical]
        internal static Assembly GetCurrentAssembly(int key1, short key2)
        {
            // GetExecutingAssembly returns the assembly that contains this method's code, whoever
            // the caller is.
            return Assembly.GetExecutingAssembly();
        }

        [SecuritySafeCritical]
        internal static void SetItemSize<T0>(T0 item, global::System.Drawing.Size size, int key1, char key2) where T0 : global::System.Windows.Forms.ToolStripItem
        {
            item.Size = size;
        }

        [SecuritySafeCritical]
        internal static void WritePeriodicity<T0, T1>(T0 writer, T1 periodicity, short key1, short key2) where T0 : global::System.IO.BinaryWriter where T1 : global::DataFeed.PeriodicityPair
        {
            // The Write call is bound against PeriodicityPair, the constraint type, not against
            // the runtime type of periodicity.
            writer.Write(periodicity);
        }

        [SecuritySafeCritical]
        internal static global::System.Runtime.CompilerServices.TaskAwaiter GetTaskAwaiter<T0>(T0 task, short key1, short key2) where T0 : global::System.Threading.Tasks.Task
        {
            // Because T0 is constrained to Task, a Task<TResult> still yields the non-generic
            // TaskAwaiter, whose GetResult returns no value.
            return task.GetAwaiter();
        }

        [SecuritySafeCritical]
        internal static global::System.Drawing.Color InvertColor(global::System.Drawing.Color color, int key1, int key2)
        {
            return global::calneVo.Extensions.Inverse(color);
        }

        [SecuritySafeCritical]
        internal static void SetMarkerColor<T0>(T0 point, global::System.Drawing.Color color, short key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            point.MarkerColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetLastPrice<T0>(T0 security, double price, char key1, int key2) where T0 : global::galdaLio.Security
        {
            security.Last = price;
        }

        [SecuritySafeCritical]
        internal static void CalculateSecurity<T0>(T0 security, DateTime date, bool flag, short key1, short key2) where T0 : global::galdaLio.Security
        {
            security.Calculate(date, flag);
        }

        [SecuritySafeCritical]
        internal static global::galdaLio.Strategies.StrategyContext GetStrategyContext<T0>(T0 calculator, short key1, short key2) where T0 : global::IxroLio.Tools.TriggerLevelsCalculator
        {
            // Returns the calculator's Strategy property as it is, with no check for null.
            return calculator.Strategy;
        }

        [SecuritySafeCritical]
        internal static global::System.Windows.Forms.RowStyle GetRowStyle<T0>(T0 styles, int index, short key1, char key2) where T0 : global::System.Windows.Forms.TableLayoutRowStyleCollection
        {
            // The index must lie between 0 and Count minus 1 of the row style collection.
            return styles[index];
        }

        [SecuritySafeCritical]
        internal static void SetPriceRounding<T0>(T0 calculator, double rounding, int key1, short key2) where T0 : global::IxroLio.Tools.TriggerLevelsCalculator
        {
            calculator.PriceRounding = rounding;
        }

        [SecuritySafeCritical]
        internal static void RunCalculation<T0>(T0 calculator, int key1, char key2) where T0 : global::IxroLio.Tools.TriggerLevelsCalculator
        {
            calculator.Calculate();
        }

        [SecuritySafeCritical]
        internal static object GetElementTag<T0>(T0 element, char key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridElement
        {
            // Tag is typed as object, so callers must cast it to whatever was stored on the grid
            // element.
            return element.Tag;
        }
    }
}
