/*
 * Static helpers, each of which forwards one member access on its first argument to a chart, grid,
 * layout, dialog, settings, option or portfolio object and returns any result unchanged. The
 * generic constraints tie each type parameter to the library type whose member is used, so callers
 * can pass derived types without casting. The helpers share no state and have no required call
 * order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using DevComponents.DotNetBar.Controls;
using galdaLio;
using galdaLio.Portfolio;
using calneVo;
using elbeRen;
using beeUI;
using beeSettings;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources;

namespace PortfolioCharts
{      
    internal sealed partial class PortfolioChartControl2 : IxroLio.UI.AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static bool TestAndSetFlag<TFlag>(TFlag flag, bool value, bool comparand, int guard1, short guard2) where TFlag : ThreadSafeBool
        {
            // Returns exactly what ThreadSafeBool.TestAndSet reports for the given value and
            // comparand; nothing is computed here.
            return flag.TestAndSet(value, comparand);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColumnRenderType<TColumn, TType>(TColumn column, TType renderType, int guard1, char guard2)
            where TColumn : DevComponents.DotNetBar.SuperGrid.GridColumn
            where TType : Type
        {
            // TType is constrained to Type, so any Type instance can be assigned to the column's
            // render type.
            column.RenderType = renderType;
        }

        [System.Security.SecuritySafeCritical]
        internal static DialogResult ShowFormDialog<TForm>(TForm form, char guard1, char guard2) where TForm : Form
        {
            // ShowDialog is modal: it blocks until the form closes and then returns the
            // DialogResult the form was closed with.
            return form.ShowDialog();
        }

        [System.Security.SecuritySafeCritical]
        internal static double MaxOfValues(double first, double second, short guard1, char guard2)
        {
            // Math.Max returns NaN if either argument is NaN. For example, (2.5, -1.0) gives 2.5.
            return Math.Max(first, second);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool SaveDataToFile<TPath, TData>(TData data, TPath path, char guard1, int guard2)
            where TPath : class
            where TData : FontData
        {
            // TPath only has to be a reference type, so the double cast compiles for any class. At
            // runtime, a non-string path throws InvalidCastException, while a null path is passed
            // on as null. The boolean comes from FontData.SaveToFile.
            return data.SaveToFile((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetChartArea3DEnabled<TStyle>(TStyle style, bool enabled, short guard1, int guard2) where TStyle : ChartArea3DStyle
        {
            style.Enable3D = enabled;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPointColor<TProperties>(TProperties properties, Color color, char guard1, int guard2) where TProperties : DataPointCustomProperties
        {
            // The colour is set on DataPointCustomProperties, the base type shared by series and
            // data points, so it can target either one.
            properties.Color = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static PortfolioViewBreakDownSettings GetBreakDownSettings<TSettings>(TSettings settings, int guard1, int guard2) where TSettings : PortfolioViewSettings
        {
            return settings.BreakDownChart;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetElementHeight<TPosition>(TPosition position, float height, int guard1, char guard2) where TPosition : ElementPosition
        {
            position.Height = height;
        }

        [System.Security.SecuritySafeCritical]
        internal static Underlying GetUnderlying<TOption>(TOption option, int guard1, char guard2) where TOption : Option
        {
            return option.Underlying;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPortfolioId<TPortfolio>(TPortfolio portfolio, Guid id, short guard1, char guard2) where TPortfolio : PortfolioData
        {
            portfolio.ID = id;
        }

        [System.Security.SecuritySafeCritical]
        internal static RowStyle GetRowStyle<TStyles>(TStyles styles, int index, int guard1, char guard2) where TStyles : TableLayoutRowStyleCollection
        {
            // An index outside the collection's current row styles throws rather than returning
            // null.
            return styles[index];
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPointIsEmpty<TPoint>(TPoint point, bool isEmpty, int guard1, short guard2) where TPoint : DataPoint
        {
            // Points marked empty are drawn using the series' empty-point style instead of their
            // own values.
            point.IsEmpty = isEmpty;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetComboDrawMode<TCombo>(TCombo combo, DrawMode mode, char guard1, char guard2) where TCombo : ComboBox
        {
            // With an owner-draw mode, the combo box raises DrawItem to paint its items, so a
            // handler must draw them.
            combo.DrawMode = mode;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetRealizedAssetCurrency<TContext>(TContext context, short guard1, short guard2) where TContext : StrategyContext
        {
            return context.Realized_AssetCurrency;
        }

        [System.Security.SecuritySafeCritical]
        internal static PortfolioViewGreeksSettings GetGreeksSettings<TSettings>(TSettings settings, int guard1, char guard2) where TSettings : PortfolioViewSettings
        {
            return settings.UnRealizedGreeks;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetDigitCount(double value, int guard1, int guard2)
        {
            // The digit count comes entirely from calneVo's GetDecimalDigits and is passed through
            // unchanged.
            return calneVo.Extensions.GetDecimalDigits(value);
        }
    }
}
