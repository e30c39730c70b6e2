/*
 * Wraps single member accesses on grid, chart, resource, timer, tab and strategy objects in
 * generic static methods, so the chart panel can reach each one with one call. Every method takes
 * its target as a type parameter constrained to a library or application type. Each does exactly
 * one read, write or call on that target and returns whatever that member returns. The methods
 * share no state and can be called in any order.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Reads Rows through the base GridContainer and converts it with "as", so a collection
        /// that is not a GridItemsCollection yields null instead of throwing.
        /// </summary>
        [SecuritySafeCritical]
        internal static GridItemsCollection GetRows<TContainer>(TContainer container, char key, short token)
            where TContainer : GridContainer
        {
            return ((GridContainer)container).Rows as GridItemsCollection;
        }

        [SecuritySafeCritical]
        internal static void FillRowCells<TPanel, TRow>(TRow row, TPanel panel, char key, char token)
            where TPanel : GridPanel
            where TRow : GridRow
        {
            // Cell creation is handed to beeUI's GenericColumnTag, which gets the row first and
            // the panel second, the reverse of this method's own parameter order.
            beeUI.GenericColumnTag.CreateRowCells(row, panel);
        }

        /// <summary>
        /// The name is cast through object to string, so at runtime it must be a string or null;
        /// any other reference type throws InvalidCastException.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyResource<TValue, TManager, TName>(TManager manager, TValue value, TName name, short key, char token)
            where TManager : ComponentResourceManager
            where TName : class
        {
            // ApplyResources copies the manager's resource entries keyed under this name onto the
            // matching properties of value.
            manager.ApplyResources(value, (string)(object)name);
        }

        [SecuritySafeCritical]
        internal static void ClearStyles<TStyles>(TStyles styles, int key, char token)
            where TStyles : TableLayoutStyleCollection
        {
            // Clear removes every row or column style, so later layout starts from the panel's
            // defaults until new styles are added.
            styles.Clear();
        }

        [SecuritySafeCritical]
        internal static string GetContextName<TContext>(TContext context, int key, char token)
            where TContext : StrategyContext
        {
            return context.Name;
        }

        [SecuritySafeCritical]
        internal static void SetAutoReset<TTimer>(TTimer timer, bool autoReset, int key, int token)
            where TTimer : System.Timers.Timer
        {
            // With AutoReset false the timer raises Elapsed once per Start; with true it keeps
            // firing at its interval.
            timer.AutoReset = autoReset;
        }

        /// <summary>
        /// Uses the same string cast as ApplyResource, so a name that is not a string throws before
        /// the lookup runs.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetLocalizedString<TManager, TName, TCulture>(TManager manager, TName name, TCulture culture, short key, int token)
            where TManager : ResourceManager
            where TName : class
            where TCulture : System.Globalization.CultureInfo
        {
            // ResourceManager.GetString returns null when no entry with this name exists for the
            // culture or its fallbacks.
            return manager.GetString((string)(object)name, culture);
        }

        [SecuritySafeCritical]
        internal static GridColumn GetCellColumn<TCell>(TCell cell, short key, int token)
            where TCell : GridCell
        {
            return ((GridCell)cell).GridColumn;
        }

        [SecuritySafeCritical]
        internal static string ReadText<TReader>(TReader reader, char key, short token)
            where TReader : BinaryReader
        {
            return reader.ReadString();
        }

        /// <summary>
        /// Writes through the ColorPickerButton base type, so the constrained generic target is
        /// treated as the plain button.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetSelectedColorImageRectangle<TButton>(TButton button, Rectangle rectangle, char key, int token)
            where TButton : ColorPickerButton
        {
            ((ColorPickerButton)button).SelectedColorImageRectangle = rectangle;
        }

        [SecuritySafeCritical]
        internal static int AddColumn<TColumn, TColumns>(TColumns columns, TColumn column, char key, short token)
            where TColumn : GridColumn
            where TColumns : GridColumnCollection
        {
            // Returns the int value that GridColumnCollection.Add reports for the column it adds.
            return columns.Add(column);
        }

        [SecuritySafeCritical]
        internal static Color GetBackgroundColor<THelper>(THelper helper, char key, short token)
            where THelper : CrossHairHelper
        {
            return helper.BackgroundColor;
        }

        [SecuritySafeCritical]
        internal static void SetBackgroundColor<THelper>(THelper helper, Color color, short key, char token)
            where THelper : CrossHairHelper
        {
            helper.BackgroundColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetBackSecondaryColor<TStripLine>(TStripLine stripLine, Color color, int key, short token)
            where TStripLine : StripLine
        {
            ((StripLine)stripLine).BackSecondaryColor = color;
        }

        /// <summary>
        /// TabStripColor is converted with "as", so the result is null whenever it is not a
        /// SuperTabColorTable.
        /// </summary>
        [SecuritySafeCritical]
        internal static SuperTabColorTable GetTabStripColorTable<TTabControl>(TTabControl tabControl, short key, int token)
            where TTabControl : SuperTabControl
        {
            return ((SuperTabControl)tabControl).TabStripColor as SuperTabColorTable;
        }

        [SecuritySafeCritical]
        internal static bool IsDownloading<TUnderlying>(TUnderlying underlying, short key, int token)
            where TUnderlying : Underlying
        {
            // Reports the underlying's own IsDownloadingData flag as it stands at the moment of
            // the call.
            return underlying.IsDownloadingData;
        }

        [SecuritySafeCritical]
        internal static PayoffChartTemplate GetPayoffTemplate<TContext>(TContext context, short key, short token)
            where TContext : StrategyContext
        {
            return context.PayoffTemplate;
        }
    }
}
