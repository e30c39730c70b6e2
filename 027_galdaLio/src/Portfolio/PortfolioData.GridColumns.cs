/*
 * Builds the column set of a SuperGrid panel that shows portfolio properties, and exposes the
 * tables and events the rest of the portfolio class reads. CreateGridColumns turns each entry of
 * the static header table into a GenericColumnTag and adjusts its editability and cell type per
 * property. It then clears the panel and adds the resulting GridColumns, optionally after a narrow
 * currency column. GetDefaultLayout returns the standard list of properties, and the accessor
 * properties hand out the static header and currency tables and the instance getter maps. Each of
 * the four events keeps its handler list in a field that is updated by a lock-free
 * compare-and-swap loop.
 */
using zalneBex;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        // Приведение к виду String для создания грида
        public static void CreateGridColumns(GridPanel panel, object[] additionalParameters = null)
        {
            // A null panel makes the whole call a no-op, and nothing is logged.
            if (panel == null) return;

            // Флаг конвертации валюты
            bool convertCurrency = false;

            // Идентификатор конвертации валюты
            object currency = String.Empty;

            // Цвет, используемый для конвертации валюты
            Color converterColor = System.Drawing.SystemColors.AppWorkspace;

            // Объект доп. аргументов
            if (additionalParameters != null)
            {
                // Values are read by position: index 0 as bool, 1 as string and 2 as Color. A
                // value of the wrong type throws here and is logged, and any assignment made
                // before it stays. For example, a valid bool at 0 with an int at 1 still turns
                // currency conversion on, with an empty header text and the default color.
                try
                {
                    if (additionalParameters.Length > 0) convertCurrency = (bool)additionalParameters[0];
                    if (additionalParameters.Length > 1) currency = (string)additionalParameters[1];
                    if (additionalParameters.Length > 2) converterColor = (Color)additionalParameters[2];
                }
                catch (Exception e) { UnderlyingBond.LogException<Exception, Logger>(OptionFutureBinomialCall.ResolveLogger('\u01C7', 406), e, '\u031B', 879); }
            }

            // Рабочий список колонок
            List<GenericColumnTag> columnTags = new List<GenericColumnTag>();

            // Columns follow the header texts in ascending string order, not the order of the
            // Properties values, so renaming a header can move its column.
            foreach (var header in PortfolioData.PropertiesHeaders.OrderBy(p => p.Value))
            {
                Object columnTag;
                String ToolTipText;
                // When a property has no explicit tooltip, its header text with the markup
                // stripped is used instead.
                if (!PortfolioData.PropertiesTooltips.TryGetValue(header.Key, out ToolTipText))
                    ToolTipText = Loader.ColorFactory.StripMarkup(header.Value, 674, '\u02B7');

                // Every column starts right-aligned, read-only, unfiltered and not frozen, with
                // the N0 numeric format. Nome is the header text with spaces and percent signs
                // turned into underscores before normalization, so a header such as "Delta %"
                // first becomes "Delta__".
                columnTag = new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = false,
                    columnID = header.Key,
                    HeaderText = header.Value,
                    Width = 8,
                    Filter = false,
                    Frozen = false,
                    IsVisible = true,
                    Nome = ChainViewSettings.NormalizeKey(header.Value.Replace(' ', '_').Replace('%', '_'), 685, 739),
                    NumericFormat = "N0",
                    ReadOnly = true,
                    Tooltip = ToolTipText,
                };
                // Membership in CurrencyProperties is the only thing here that switches a column
                // to CurrencyGridCell. All other columns keep the tag's own cell type.
                if (PortfolioData.CurrencyProperties.Contains(header.Key)) (columnTag as GenericColumnTag).CellType = typeof(CurrencyGridCell);

                // Only these two properties become editable, and every other column stays
                // read-only from the defaults above.
                switch (header.Key)
                {
                    case PortfolioData.Properties.Notes:
                        (columnTag as GenericColumnTag).ReadOnly = false;
                        break;

                    // UserDefinedRealized also gets a double input editor so that the cell takes
                    // numeric entry, while Notes keeps the default editor.
                    case PortfolioData.Properties.UserDefinedRealized:
                        (columnTag as GenericColumnTag).ReadOnly = false;
                        (columnTag as GenericColumnTag).EditorType = typeof(beeGridDoubleInputEditControl);
                        break;
                }
                columnTags.Add((GenericColumnTag)columnTag);
            }

            // The panel's existing columns are removed only after all tags are built, so an
            // exception in the loop above leaves the panel untouched.
            panel.Columns.Clear();

            // This counter is shared by both blocks below to assign DisplayIndex. With the
            // currency column present, that column takes 0 and the property columns start at 1;
            // otherwise they start at 0.
            int ColumnIndex = 0;

            // Создаём колонку, которая будет отображать конвертируемую валюту
            if (convertCurrency)
            {
                // заглушка, для пустой левой колонки
                GridColumn leftSource = new GridColumn();
                leftSource.DisplayIndex = ColumnIndex++;
                // The header shows the currency string, which stays empty when no second parameter
                // was given or reading it failed.
                leftSource.HeaderText = currency as string;
                GridColumn res = leftSource as GridColumn;
                res.HeaderStyles.Default.BackColor = converterColor;
                res.AutoSizeMode = ColumnAutoSizeMode.None;
                // Width and minimum width are both 40 and auto-size is off, so the column keeps a
                // fixed width.
                res.Width = 40;
                res.MinimumWidth = 40;
                res.ReadOnly = true;
                panel.Columns.Add(res);
            }

            // формирование основных колонок
            for (int i = 0; i < columnTags.Count; i++)
            {
                // Each tag creates its own GridColumn, and the columns are added in the sorted
                // order of columnTags.
                GridColumn grid = columnTags[i].GetColum() as GridColumn;
                grid.DisplayIndex = ColumnIndex++;

                // Sorting is switched off for every property column, and no sort direction or
                // indicator is shown.
                grid.ColumnSortMode = ColumnSortMode.None;
                grid.SortCycle = SortCycle.AscDesc;
                grid.SortDirection = SortDirection.None;
                grid.SortIndicator = SortIndicator.None;

                panel.Columns.Add(grid);
            }
        }

        /// <summary>
        /// Настройки, определяющи формат и состав полей портфеля опционов
        /// </summary>
        public static List<Properties> GetDefaultLayout()
        {
            // A new list is built on each call, so callers can change it without affecting later
            // calls. It holds 17 properties in the order shown.
            List<Properties> result = new List<Properties>();

            result.Add(Properties.AtNow);
            result.Add(Properties.UnRealized);
            result.Add(Properties.Realized);
            result.Add(Properties.UnAccounted);
            result.Add(Properties.AtNowUnAccounted);
            result.Add(Properties.BrokerCosts);
            result.Add(Properties.MaxProfit);
            result.Add(Properties.MaxRisk);
            result.Add(Properties.MontecarloMaxProfit);
            result.Add(Properties.MontecarloMaxRisk);
            result.Add(Properties.Delta);
            result.Add(Properties.DeltaPercent);
            result.Add(Properties.GammaPercent);
            result.Add(Properties.Theta);
            result.Add(Properties.Vega);
            result.Add(Properties.VegaPercent);
            result.Add(Properties.Rho);

            return result;
        }

        /// <summary>
        /// This property is virtual, so a derived class can supply a different map. The base class
        /// returns StringGetters, which holds a text getter for each property.
        /// </summary>
        public virtual Dictionary<PortfolioData.Properties, Func<String>> FormattedPropertiesMap => StringGetters;

        /// <summary>
        /// This property is virtual in the same way and returns ObjectGetters, which holds a
        /// raw-value getter for each property.
        /// </summary>
        public virtual Dictionary<Properties, Func<object>> PropertiesMap => ObjectGetters;

        /// <summary>
        /// Returns the static dictionary itself, not a copy, so a change made through it is seen by
        /// every caller, CreateGridColumns included.
        /// </summary>
        public static Dictionary<Properties, String> PropertiesHeaders => propertyHeaderTexts;

        /// <summary>
        /// Like PropertiesHeaders, this returns the shared list, and CreateGridColumns checks that
        /// list to choose the currency cell type.
        /// </summary>
        public static List<Properties> CurrencyProperties => currencyPropertyItems;

        public event EventHandler OnAfterCalculate
        {
            // Subscribing reads the current handler list, builds a combined delegate and stores it
            // only if the field still holds the list that was read. If another thread changed the
            // field in the meantime, CompareExchange returns the newer value and the loop retries,
            // so no concurrent subscription is lost.
            add
            {
                EventHandler onAfterCalculate;
                EventHandler onAfterCalculate1 = afterCalculateHandlers;
                do
                {
                    onAfterCalculate = onAfterCalculate1;
                    EventHandler handler = (EventHandler)Delegate.Combine(onAfterCalculate, value);
                    onAfterCalculate1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref afterCalculateHandlers, handler, onAfterCalculate);
                }
                while (onAfterCalculate1 != onAfterCalculate);
            }
            // Removal uses the same retry loop with Delegate.Remove. Removing a handler that was
            // never added leaves the list unchanged, and removing the last handler leaves the
            // field null.
            remove
            {
                EventHandler onAfterCalculate;
                EventHandler onAfterCalculate1 = afterCalculateHandlers;
                do
                {
                    onAfterCalculate = onAfterCalculate1;
                    EventHandler handler = (EventHandler)Delegate.Remove(onAfterCalculate, value);
                    onAfterCalculate1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref afterCalculateHandlers, handler, onAfterCalculate);
                }
                while (onAfterCalculate1 != onAfterCalculate);
            }
        }
        /// <summary>
        /// Handlers are kept in state.ContextChanged rather than in a field of this class, so
        /// anything that raises that delegate reaches these subscribers.
        /// </summary>
        public event EventHandler<StrategyContext> OnStrategyAdded
        {
            add
            {
                EventHandler<StrategyContext> onStrategyAdded;
                EventHandler<StrategyContext> onStrategyAdded1 = state.ContextChanged;
                do
                {
                    onStrategyAdded = onStrategyAdded1;
                    EventHandler<StrategyContext> handler = (EventHandler<StrategyContext>)Delegate.Combine(onStrategyAdded, value);
                    onStrategyAdded1 = System.Threading.Interlocked.CompareExchange<EventHandler<StrategyContext>>(ref state.ContextChanged, handler, onStrategyAdded);
                }
                while (onStrategyAdded1 != onStrategyAdded);
            }
            remove
            {
                EventHandler<StrategyContext> onStrategyAdded;
                EventHandler<StrategyContext> onStrategyAdded1 = state.ContextChanged;
                do
                {
                    onStrategyAdded = onStrategyAdded1;
                    EventHandler<StrategyContext> handler = (EventHandler<StrategyContext>)Delegate.Remove(onStrategyAdded, value);
                    onStrategyAdded1 = System.Threading.Interlocked.CompareExchange<EventHandler<StrategyContext>>(ref state.ContextChanged, handler, onStrategyAdded);
                }
                while (onStrategyAdded1 != onStrategyAdded);
            }
        }
        /// <summary>
        /// Handlers live in strategyRemovedHandler and use the same compare-and-swap loop as
        /// OnAfterCalculate.
        /// </summary>
        public event EventHandler<String> OnStrategyRemoved
        {
            add
            {
                EventHandler<String> onStrategyRemoved;
                EventHandler<String> onStrategyRemoved1 = strategyRemovedHandler;
                do
                {
                    onStrategyRemoved = onStrategyRemoved1;
                    EventHandler<String> handler = (EventHandler<String>)Delegate.Combine(onStrategyRemoved, value);
                    onStrategyRemoved1 = System.Threading.Interlocked.CompareExchange<EventHandler<String>>(ref strategyRemovedHandler, handler, onStrategyRemoved);
                }
                while (onStrategyRemoved1 != onStrategyRemoved);
            }
            remove
            {
                EventHandler<String> onStrategyRemoved;
                EventHandler<String> onStrategyRemoved1 = strategyRemovedHandler;
                do
                {
                    onStrategyRemoved = onStrategyRemoved1;
                    EventHandler<String> handler = (EventHandler<String>)Delegate.Remove(onStrategyRemoved, value);
                    onStrategyRemoved1 = System.Threading.Interlocked.CompareExchange<EventHandler<String>>(ref strategyRemovedHandler, handler, onStrategyRemoved);
                }
                while (onStrategyRemoved1 != onStrategyRemoved);
            }
        }
        /// <summary>
        /// Handlers are stored in state.ErrorRaised, so they run whenever that delegate is invoked.
        /// </summary>
        public event EventHandler<String> OnStrategyRemoving
        {
            add
            {
                EventHandler<String> onStrategyRemoving;
                EventHandler<String> onStrategyRemoving1 = state.ErrorRaised;
                do
                {
                    onStrategyRemoving = onStrategyRemoving1;
                    EventHandler<String> handler = (EventHandler<String>)Delegate.Combine(onStrategyRemoving, value);
                    onStrategyRemoving1 = System.Threading.Interlocked.CompareExchange<EventHandler<String>>(ref state.ErrorRaised, handler, onStrategyRemoving);
                }
                while (onStrategyRemoving1 != onStrategyRemoving);
            }
            remove
            {
                EventHandler<String> onStrategyRemoving;
                EventHandler<String> onStrategyRemoving1 = state.ErrorRaised;
                do
                {
                    onStrategyRemoving = onStrategyRemoving1;
                    EventHandler<String> handler = (EventHandler<String>)Delegate.Remove(onStrategyRemoving, value);
                    onStrategyRemoving1 = System.Threading.Interlocked.CompareExchange<EventHandler<String>>(ref state.ErrorRaised, handler, onStrategyRemoving);
                }
                while (onStrategyRemoving1 != onStrategyRemoving);
            }
        }
    }
}
