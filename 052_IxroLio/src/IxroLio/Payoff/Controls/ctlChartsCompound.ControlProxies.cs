/*
 * Wraps single member accesses on chart series, legends and titles, tool strips, file dialogs,
 * numeric inputs, a cross-hair helper and strategy and portfolio settings in internal static
 * generic methods. Each method takes its target as a generic parameter constrained to the type
 * that declares the member and performs that one read, write or event subscription. The methods
 * share no state, so they can be called in any order. Those taking a class-constrained value
 * convert it to string with an as cast before using it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.OpenInterest.Views;
using IxroLio.UI;
using IxroLio.UI.Controls;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlChartsCompound : AbstractPartControl
    {
        internal static void SetSeriesLegend<T0, T1>(T1 series, T0 legendName, short key1, short key2)
            where T0 : class
            where T1 : Series
        {
            // The as cast yields null for any argument that is not a string, so passing another
            // object assigns null to Legend instead of throwing an invalid cast exception.
            series.Legend = legendName as string;
        }

        internal static ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, char key1, char key2)
            where T0 : ToolStrip
        {
            return toolStrip.Items;
        }

        internal static void SetFileDialogDefaultExt<T0, T1>(T0 dialog, T1 extension, char key1, int key2)
            where T0 : FileDialog
            where T1 : class
        {
            // As with the legend name, a non-string extension reaches DefaultExt as null rather
            // than raising a cast error.
            dialog.DefaultExt = extension as string;
        }

        internal static bool ReadThreadSafeBool<T0>(T0 value, short key1, int key2)
            where T0 : ThreadSafeBool
        {
            return value.Value;
        }

        internal static void AddMouseWheelHandler<T0>(T0 control, MouseEventHandler handler, int key1, int key2)
            where T0 : Control
        {
            // Event subscriptions accumulate, so calling this twice with the same handler makes it
            // run twice on every wheel event.
            control.MouseWheel += handler;
        }

        internal static double GetSecurityMinTick<T0>(T0 security, short key1, int key2)
            where T0 : Security
        {
            return security.MinTick;
        }

        internal static string GetTitleText<T0>(T0 title, short key1, int key2)
            where T0 : Title
        {
            return title.Text;
        }

        internal static void AddCrossHairEntry<T0, T1>(T1 helper, T0 name, Color color, double value, int index, short key1, int key2)
            where T0 : class
            where T1 : CrossHairHelper
        {
            // A name that is not a string reaches AddOrUpdate as null.
            helper.AddOrUpdate(name as string, color, value, index);
        }

        internal static void SetLegendBackColor<T0>(T0 legend, Color color, short key1, char key2)
            where T0 : Legend
        {
            legend.BackColor = color;
        }

        internal static bool GetWhatIfFlag<T0>(T0 settings, char key1, int key2)
            where T0 : galdaLio.Strategies.StrategySettings
        {
            return settings.WHATIF;
        }

        internal static double ReadThreadSafeDouble<T0>(T0 value, char key1, char key2)
            where T0 : ThreadSafeDouble
        {
            return value.Value;
        }

        internal static PortfolioViewPayoffSettings GetPortfolioPayoffSettings<T0>(T0 settings, char key1, short key2)
            where T0 : PortfolioViewSettings
        {
            // Payoff is read as object and cast with as, so the result is null whenever the stored
            // value is not a PortfolioViewPayoffSettings. Callers must check for that before
            // passing it to GetSingleStrategyDashStyle, whose member access would otherwise throw
            // a NullReferenceException.
            object payoff = settings.Payoff;
            return payoff as PortfolioViewPayoffSettings;
        }

        internal static DashStyle GetSingleStrategyDashStyle<T0>(T0 settings, char key1, short key2)
            where T0 : PortfolioViewPayoffSettings
        {
            return settings.SingleStrategyDashStyle;
        }

        internal static void SetTabAlignment<T0>(T0 view, eTabStripAlignment alignment, short key1, char key2)
            where T0 : CtlViewOpenInterest
        {
            view.TabAlignment = alignment;
        }

        internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, char key1, int key2)
            where T0 : NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }

        internal static void SetIncrement<T0>(T0 input, double increment, short key1, char key2)
            where T0 : DoubleInput
        {
            input.Increment = increment;
        }

        internal static void SetShowUpDown<T0>(T0 input, bool show, short key1, short key2)
            where T0 : NumericInputBase
        {
            input.ShowUpDown = show;
        }

        internal static int GetStddevDays<T0>(T0 template, int key1, int key2)
            where T0 : PayoffChartTemplate
        {
            return template.StddevDays;
        }
    }
}
