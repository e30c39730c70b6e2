/*
 * Builds the SuperGrid column set for portfolio property views, supplies a default list of
 * properties to show, and exposes the portfolio's events and property lookup tables.
 * CreateGridColumns reads the static header, tooltip and currency tables to make one column tag
 * per header, then clears the panel and adds an optional leading label column followed by the
 * property columns in sorted order. Each event's explicit accessors add or remove handlers on a
 * backing delegate. OnStrategyAdded keeps its handlers on CurrencyState rather than on this
 * object.
 */
using Montecarlo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using calneVo;
using renlaVel;
using zalneBex;
using elbeRen;
using galdaLio.Underlyings;
using beeSettings;
using beeUI;
using static galdaLio.Portfolio;
using ExtensionsMethods;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using galdaLio.Resources;
using galdaLio.Calculators;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
		/// <summary>
		/// Static, so it can lay out a panel before any portfolio exists. It returns without
		/// changes when the panel is null.
		/// </summary>
		public static void CreateGridColumns(GridPanel panel, object[] additionalParameters = null)
		{
            if (panel == null)
                return;

            bool addPortfolioColumn = false;
            string portfolioColumnHeader = String.Empty;
            Color columnSeparatorColor = Color.Red;

			// Optional positional settings: index 0 is a bool that turns on the leading column,
			// index 1 is that column's header, and index 2 is its header text colour. A wrong type
			// stops reading at that point and is logged. For example, with { true, 5 }, the flag
			// becomes true, but the header stays empty and the colour stays red.
			if (additionalParameters != null)
			{
				try
				{
					if (additionalParameters.Length > 0)
						addPortfolioColumn = (bool)additionalParameters[0];
					if (additionalParameters.Length > 1)
						portfolioColumnHeader = (string)additionalParameters[1];
					if (additionalParameters.Length > 2)
						columnSeparatorColor = (Color)additionalParameters[2];
				}
				catch (Exception ex)
				{
					Logger.LogError("PortfolioData CreateGridColumns addPortfolioColumn param", ex);
				}
			}

			var columsData = new List<GenericColumnTag>();

            // 1. construct requested view layout
            foreach (var p in PropertiesHeaders.OrderBy(kvp => kvp.Key.GetNString()))
            {
                string tooltip;
                // A header with no tooltip entry gets its header text split on camel case as the
                // tooltip.
                if (PortfolioData.PropertiesTooltips.TryGetValue(p.Key, out tooltip) == false)
                    tooltip = FormatHelper.SplitCamelCase(p.Value);

                var colum = new GenericColumnTag()
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = false,

                    columnID = p.Key,
                    HeaderText = p.Value,
                    Width = 8,

                    Filter = false,
                    Frozen = false,
                    IsVisible = true,

                    Nome = OptionPut.NormalizeName(p.Value.Replace(' ', '_').Replace('%', '_')),
                    NumericFormat = $"N{App.DisplayRounding}",

                    ReadOnly = true,
                    Tooltip = tooltip
                };

                // Properties listed as currency values use the currency cell type. All other
                // columns keep the default cell type.
                if (PortfolioData.CurrencyProperties.Contains(p.Key))
                    colum.CellType = typeof(CurrencyGridCell);

                // Every column is read-only except these two. UserDefinedRealized gets a numeric
                // double editor, while Notes stays editable with the default editor.
                switch (p.Key)
                {
                    case PortfolioData.Properties.UserDefinedRealized:
                        colum.ReadOnly = false;
                        colum.EditorType = typeof(beeGridDoubleInputEditControl);
                        break;
                    case PortfolioData.Properties.Notes:
                        (colum as GenericColumnTag).ReadOnly = false;
                        break;
                    default:
                        break;
                }

                columsData.Add(colum);
            }

            // Clearing first lets repeated calls rebuild the panel instead of adding duplicate
            // columns.
            panel.Columns.Clear();

            // 2. create segragation column
            int displayIndex = 0;
            if (addPortfolioColumn)
            {
                var portfolioColumn = new GridColumn
                {
                    DisplayIndex = displayIndex++,
                    HeaderText = portfolioColumnHeader,
                };
                portfolioColumn.HeaderStyles.Default.TextColor = columnSeparatorColor;
                portfolioColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                portfolioColumn.Width = 40;
                portfolioColumn.MinimumWidth = 40;
                portfolioColumn.ReadOnly = true;
                panel.Columns.Add(portfolioColumn);
            }

            // 3. fill in the rest
            foreach (var columData in columsData)
            {
                // Each tag is turned into a grid column here. Every property column gets
                // single-column sorting that starts unsorted.
                var colum = columData.GetColum();
                colum.DisplayIndex = displayIndex++;
                colum.ColumnSortMode = ColumnSortMode.Single;
                colum.SortCycle = SortCycle.NotSet;
                colum.SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.None;
                colum.SortIndicator = SortIndicator.Auto;
                panel.Columns.Add(colum);
            }
        }

        /// <summary>
        /// Returns a new list on each call, so a caller can edit it without affecting other
        /// callers. It holds 17 properties in a fixed order, from the P&amp;L figures through the
        /// Montecarlo bounds to the Greeks.
        /// </summary>
        public static List<PortfolioData.Properties> GetDefaultLayout()
        {
            var viewtemplate = new List<PortfolioData.Properties>();
            viewtemplate.Add(PortfolioData.Properties.AtNow);
            viewtemplate.Add(PortfolioData.Properties.UnRealized);
            viewtemplate.Add(PortfolioData.Properties.Realized);
            viewtemplate.Add(PortfolioData.Properties.UnAccounted);
            viewtemplate.Add(PortfolioData.Properties.AtNowUnAccounted);
            viewtemplate.Add(PortfolioData.Properties.BrokerCosts);
            viewtemplate.Add(PortfolioData.Properties.MaxProfit);
            viewtemplate.Add(PortfolioData.Properties.MaxRisk);
            viewtemplate.Add(PortfolioData.Properties.MontecarloMaxProfit);
            viewtemplate.Add(PortfolioData.Properties.MontecarloMaxRisk);
            viewtemplate.Add(PortfolioData.Properties.Delta);
            viewtemplate.Add(PortfolioData.Properties.DeltaPercent);
            viewtemplate.Add(PortfolioData.Properties.GammaPercent);
            viewtemplate.Add(PortfolioData.Properties.Theta);
            viewtemplate.Add(PortfolioData.Properties.Vega);
            viewtemplate.Add(PortfolioData.Properties.VegaPercent);
            viewtemplate.Add(PortfolioData.Properties.Rho);
            return viewtemplate;
        }

		/// <summary>
		/// Delegate.Combine and Delegate.Remove treat a null backing field as empty. Removing a
		/// handler that was never added leaves the field unchanged.
		/// </summary>
		public event EventHandler OnAfterCalculate
		{
			add
			{
				afterCalculateHandler = (EventHandler)Delegate.Combine(afterCalculateHandler, value);
			}
			remove
			{
				afterCalculateHandler = (EventHandler)Delegate.Remove(afterCalculateHandler, value);
			}
		}

		/// <summary>
		/// Handlers are stored on CurrencyState's StrategyAdded delegate, so whatever raises that
		/// delegate reaches subscribers of this event.
		/// </summary>
		public event EventHandler<StrategyContext> OnStrategyAdded
		{
			add
			{
				CurrencyState.StrategyAdded = (EventHandler<StrategyContext>)Delegate.Combine(CurrencyState.StrategyAdded, value);
			}
			remove
			{
				CurrencyState.StrategyAdded = (EventHandler<StrategyContext>)Delegate.Remove(CurrencyState.StrategyAdded, value);
			}
		}

		public event EventHandler<string> OnStrategyRemoved
		{
			add
			{
				StrategyRemoved = (EventHandler<string>)Delegate.Combine(StrategyRemoved, value);
			}
			remove
			{
				StrategyRemoved = (EventHandler<string>)Delegate.Remove(StrategyRemoved, value);
			}
		}

		public event EventHandler<string> OnStrategyRemoving
		{
			add
			{
				StrategyRemoving = (EventHandler<string>)Delegate.Combine(StrategyRemoving, value);
			}
			remove
			{
				StrategyRemoving = (EventHandler<string>)Delegate.Remove(StrategyRemoving, value);
			}
		}

		public event OnDividendPaymentDelegate OnDividendPayment
		{
			add
			{
				dividendPaymentHandler = (OnDividendPaymentDelegate)Delegate.Combine(dividendPaymentHandler, value);
			}
			remove
			{
				dividendPaymentHandler = (OnDividendPaymentDelegate)Delegate.Remove(dividendPaymentHandler, value);
			}
		}

        /// <summary>
        /// Returns the stored dictionary itself rather than a copy, so changes made through it
        /// affect every later reader. Each entry gives a property's value as display text.
        /// </summary>
        public virtual Dictionary<Properties, Func<string>> FormattedPropertiesMap
        {
            get { return stringAccessors; }
        }

        /// <summary>
        /// Gives each property's raw value through a stored function. It is virtual, like the
        /// formatted map, so a derived class can supply a different table.
        /// </summary>
        public virtual Dictionary<Properties, Func<object>> PropertiesMap
		{
			get { return objectAccessors; }
		}

        /// <summary>
        /// This table drives CreateGridColumns: each key becomes one column, with its value as the
        /// header text.
        /// </summary>
        public static Dictionary<Properties, string> PropertiesHeaders
        {
            get { return propertyHeaders; }
        }

        public static List<Properties> CurrencyProperties
        {
            get { return currencyProperties; }
        }
    }


}
