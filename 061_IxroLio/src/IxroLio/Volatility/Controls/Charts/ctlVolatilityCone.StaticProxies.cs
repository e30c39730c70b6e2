/*
 * Wraps single property reads, property writes and method calls on grid, chart, toolbar, splitter,
 * option-pricing and async types in static generic helpers, each gated by two integer keys. Each
 * helper XORs its keys and subtracts a constant, and acts only when the result is zero or a listed
 * case. Otherwise setters do nothing and getters return null, false or a fixed number. The helpers
 * share no state, so they can be called in any order, but callers must pass matching keys for the
 * access to happen.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Tools;
using IxroLio.UI;
using elbeRen;
using galdaLio.Strategies;
using DataFeed;

namespace IxroLio.Volatility.Controls.Charts
{   
    public partial class ctlVolatilityCone : AbstractPartControl
    {
        /// <summary>
        /// Acts only when key1 ^ key2 is 45, for example key1 40 with key2 5; the (string)(object)
        /// cast throws at run time if TText is not string.
        /// </summary>
        internal static void SetControlText<TText, TControl>(TControl control, TText text, int key1, short key2) where TText : class where TControl : Control
        {
            if ((key1 ^ key2) - 45 == 0)
                control.Text = (string)(object)text;
        }

        /// <summary>
        /// Returns the element's Tag when the keys XOR to 102, else null, so a null result can mean
        /// either a null Tag or mismatched keys.
        /// </summary>
        internal static object GetElementTag<TElement>(TElement element, int key1, int key2) where TElement : GridElement
        {
            if ((key1 ^ key2) - 102 == 0)
                return element.Tag;
            return null;
        }

        internal static void SetCellValue<TValue, TCell>(TCell cell, TValue value, short key1, char key2) where TCell : GridCell
        {
            if ((key1 ^ key2) - 55 == 0)
                cell.Value = value;
        }

        /// <summary>
        /// Takes the point by ref so the write reaches the caller's struct, since a PointF passed
        /// by value would be changed only as a copy.
        /// </summary>
        internal static void SetPointX(ref PointF point, float x, int key1, int key2)
        {
            if ((key2 ^ key1) - 4 == 0)
                point.X = x;
        }

        internal static void SetPointY(ref PointF point, float y, char key1, int key2)
        {
            if ((key1 ^ key2) - 2 == 0)
                point.Y = y;
        }

        /// <summary>
        /// The XOR result picks the property: 54 sets RiskFreeRate, 55 sets Volatility, and any
        /// other value writes nothing; for example key1 54 with key2 0 gives 54, and with key2 1
        /// gives 55.
        /// </summary>
        internal static void SetOptionParameters<TCalc>(TCalc calc, double value, char key1, char key2) where TCalc : OptionCalc
        {
            switch ((key1 ^ key2) - 54)
            {
                case 0:
                    calc.RiskFreeRate = value;
                    break;
                case 1:
                    calc.Volatility = value;
                    break;
            }
        }

        internal static void SetLegendAlignment<TCell>(TCell cell, ContentAlignment alignment, char key1, int key2) where TCell : LegendCell
        {
            if ((key2 ^ key1) - 84 == 0)
                cell.Alignment = alignment;
        }

        /// <summary>
        /// XOR 84 sets Name, 85 sets Text, and other values leave the item unchanged; the cast
        /// throws if TText is not string.
        /// </summary>
        internal static void SetToolStripItemLabels<TItem, TText>(TItem item, TText text, int key1, char key2) where TItem : ToolStripItem where TText : class
        {
            switch ((key2 ^ key1) - 84)
            {
                case 0:
                    item.Name = (string)(object)text;
                    break;
                case 1:
                    item.Text = (string)(object)text;
                    break;
            }
        }

        internal static string GetSymbolName<TSelection>(TSelection selection, int key1, int key2) where TSelection : SymbolSelection
        {
            if ((key1 ^ key2) - 24 == 0)
                return selection.Name;
            return null;
        }

        /// <summary>
        /// GetResult runs only on a key match, so on a mismatch any exception stored in the awaited
        /// task is not rethrown here.
        /// </summary>
        internal static void AwaitResult(ref TaskAwaiter awaiter, int key1, int key2)
        {
            if ((key1 ^ key2) - 24 == 0)
                awaiter.GetResult();
        }

        internal static void SetBuilderStateMachine<TStateMachine>(ref AsyncTaskMethodBuilder builder, TStateMachine stateMachine, short key1, char key2) where TStateMachine : IAsyncStateMachine
        {
            if ((key1 ^ key2) - 108 == 0)
                builder.SetStateMachine(stateMachine);
        }

        internal static void RedrawPart<TPart>(TPart part, int key1, int key2) where TPart : AbstractPartControl
        {
            if ((key2 ^ key1) - 67 == 0)
                part.FastRedraw();
        }

        /// <summary>
        /// Three results are accepted: key1 56 XORed with key2 3, 4 or 5 gives 59, 60 or 61, which
        /// sets BackColor2SchemePart, ExpandFillColorSchemePart or HotExpandFillColorSchemePart in
        /// that order.
        /// </summary>
        internal static void SetExpandableColors<TSplitter>(TSplitter splitter, eColorSchemePart part, int key1, int key2) where TSplitter : ExpandableSplitter
        {
            switch ((key1 ^ key2) - 59)
            {
                case 0:
                    splitter.BackColor2SchemePart = part;
                    break;
                case 1:
                    splitter.ExpandFillColorSchemePart = part;
                    break;
                case 2:
                    splitter.HotExpandFillColorSchemePart = part;
                    break;
            }
        }

        internal static CellVisualStyle GetCellStyle<TArgs>(TArgs args, int key1, short key2) where TArgs : GridGetCellStyleEventArgs
        {
            if ((key1 ^ key2) - 29 == 0)
                return args.Style;
            return null;
        }

        internal static void SetExpandButtonType<TGrid>(TGrid grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, char key1, short key2) where TGrid : SuperGridControl
        {
            if ((key1 ^ key2) - 39 == 0)
                grid.ExpandButtonType = buttonType;
        }

        /// <summary>
        /// On a mismatch it returns a fixed nonzero value rather than 0, so that result cannot be
        /// told apart from a real ask price by value alone.
        /// </summary>
        internal static double GetAskPrice<TTick>(TTick tick, short key1, short key2) where TTick : Tick
        {
            if ((key2 ^ key1) - 40 == 0)
                return tick.AskPrice;
            return 0.25374239371560087;
        }

        /// <summary>
        /// Returns false both for mismatched keys and when the template has trigger levels turned
        /// off.
        /// </summary>
        internal static bool GetShowTriggerLevels<TTemplate>(TTemplate template, char key1, char key2) where TTemplate : PayoffChartTemplate
        {
            if ((key1 ^ key2) - 30 == 0)
                return template.ShowTriggerLevels;
            return false;
        }

        /// <summary>
        /// Reads only Expiry1 and only when the keys XOR to 119; otherwise it returns null.
        /// </summary>
        internal static string GetExpiryText<TCalculator>(TCalculator calculator, int key1, short key2) where TCalculator : TriggerLevelsCalculator
        {
            if ((key2 ^ key1) - 119 == 0)
                return calculator.Expiry1;
            return null;
        }
    }
}
