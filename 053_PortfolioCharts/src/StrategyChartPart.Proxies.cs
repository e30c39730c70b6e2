/*
 * Static one-line helpers that each read or set one property, check a file, convert a number or
 * take a minimum, for chart, grid, portfolio and workflow objects, so callers reach each member
 * through a method call. Every helper takes two trailing key arguments; all but
 * SaveWithCorrelationMain ignore them, and that one uses them to choose between two portfolio
 * actions. The static constructor runs once, before any helper is first used.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Executors;
using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class StrategyChartPart : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Runs ChartPartControl.AttachResourceResolver once, before the first access to any static
        /// member of this class.
        /// </summary>
        static StrategyChartPart()
        {
            ChartPartControl.AttachResourceResolver();
        }

        internal static bool FileExists<T0>(T0 path, char key1, short key2) where T0 : class
        {
            // The cast through object throws InvalidCastException when path is not a string; a
            // null path is passed on, and File.Exists returns false for it.
            return File.Exists((string)(object)path);
        }

        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, int key1, char key2) where T0 : GridPanel
        {
            return panel.GroupByRow;
        }

        internal static Color GetBaseColor(ref MetroColorGeneratorParameters parameters, int key1, int key2)
        {
            return parameters.BaseColor;
        }

        internal static void SetAutoSize<T0>(T0 control, bool value, int key1, int key2) where T0 : Control
        {
            control.AutoSize = value;
        }

        internal static void SetEnable3D<T0>(T0 style, bool value, short key1, int key2) where T0 : ChartArea3DStyle
        {
            style.Enable3D = value;
        }

        internal static void SetLightStyle<T0>(T0 style, LightStyle value, int key1, int key2) where T0 : ChartArea3DStyle
        {
            style.LightStyle = value;
        }

        internal static void SetChartArea<T0, T1>(T0 series, T1 chartArea, short key1, short key2) where T0 : Series where T1 : class
        {
            // A chartArea that is not a string makes the cast throw InvalidCastException before
            // the series is changed.
            series.ChartArea = (string)(object)chartArea;
        }

        internal static decimal ConvertToDecimal(double value, char key1, int key2)
        {
            // The explicit double-to-decimal conversion throws OverflowException for NaN,
            // infinities and values outside the decimal range.
            return (decimal)value;
        }

        internal static float GetMinimum(float first, float second, short key1, char key2)
        {
            // Math.Min returns NaN if either argument is NaN.
            return Math.Min(first, second);
        }

        internal static void SetIsValueShownAsLabel<T0>(T0 properties, bool value, int key1, short key2) where T0 : DataPointCustomProperties
        {
            properties.IsValueShownAsLabel = value;
        }

        internal static void SetMarkerBorderColor<T0>(T0 properties, Color value, short key1, short key2) where T0 : DataPointCustomProperties
        {
            properties.MarkerBorderColor = value;
        }

        internal static Guid GetPortfolioId<T0>(T0 portfolio, short key1, int key2) where T0 : PortfolioData
        {
            return portfolio.ID;
        }

        internal static void SaveWithCorrelationMain<T0, T1>(T0 portfolio, T1 value, int key1, char key2) where T0 : PortfolioData where T1 : class
        {
            int selector = (key1 ^ key2) - 49;
            if (selector == 1)
            {
                portfolio.CorrelationMainUnderlying = (string)(object)value;
            }
            else if (selector == 0)
            {
                portfolio.SaveToFile((string)(object)value);
            }
        }

        internal static SymbolSelection GetSymbolSelection<T0>(T0 security, short key1, int key2) where T0 : Security
        {
            return security.Symbol;
        }

        internal static Control GetParentControl<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            return control.Parent;
        }

        internal static void SetExecutor<T0, T1>(T1 form, T0 executor, int key1, short key2) where T0 : WorkflowExecutor where T1 : frmEditStrategyAlert
        {
            form.Executor = executor;
        }

        internal static void SetText<T0, T1>(T0 executor, T1 text, short key1, int key2) where T0 : ExecWorkflowTextAndSound where T1 : class
        {
            // A text that is not a string makes the cast throw InvalidCastException, and Text
            // stays unchanged.
            executor.Text = (string)(object)text;
        }
    }
}
