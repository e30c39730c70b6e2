/*
 * Wraps one realized dividend on a security as a grid row: it links the dividend to a Security,
 * derives strategy and portfolio names from it, and exposes every value under a member of the
 * Properties enum. Static tables (Categories, PropertiesHeaders, PropertiesTooltips),
 * GetAvailableProperties, GetDefaultLayout and CreateGridColumns describe the SuperGrid columns.
 * Per-instance delegate maps return the raw or formatted value of each column. The constructor is
 * private, so instances come only from FromRegularDividend, which has the maps built before it
 * copies the numbers. The delegates read properties when called, so later changes to Security or
 * its strategy show up without rebuilding anything.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using renlaVel;
using galdaLio.Portfolio;
using beeUI;

namespace galdaLio
{
    /// <summary>
    /// Dividend row bound to one Security; strategy and portfolio are looked up through that
    /// security on every read rather than stored.
    /// </summary>
    public class DailyRealizedDividend : RealizedDividend
    {
        #region Categories and Tooltips

        /// <summary>
        /// Each member is a column key in every dictionary below. A new member also needs a
        /// PropertiesHeaders entry, because CreateGridColumns indexes that dictionary for tooltips
        /// and GetAvailableProperties lists only its keys.
        /// </summary>
        public enum Properties
        {
            SecurityName, StrategyName, PortfolioName,
            DividendValue, Quantity, PointValue, LotSize, RealizedAssetCurrency, TaxationPercent, TaxesAmount, ExchangeRate, Realized,
        }

        // Property (category) groups
        public static readonly PropertyCategory<Properties> Categories = new PropertyCategory<Properties>
        {
            Name = "Group 1",
            Childs = null,
            SubItems = new List<PropertyCategory<Properties>>
            {
                new PropertyCategory<Properties>
                {
                        // The two subgroups together hold all twelve members, each exactly once:
                        // the three name columns here and the nine value columns under "General".
                        Name = "Dividend",
                        Childs = new List<Properties>
                        {

                            Properties.SecurityName,
                            Properties.StrategyName,
                            Properties.PortfolioName,
                        },
                },
                new PropertyCategory<Properties>
                {
                        Name = "General",
                        Childs = new List<Properties>
                        {
                            Properties.DividendValue,
                            Properties.Quantity,
                            Properties.PointValue,
                            Properties.LotSize,
                            Properties.RealizedAssetCurrency,
                            Properties.TaxationPercent,
                            Properties.TaxesAmount,
                            Properties.ExchangeRate,
                            Properties.Realized,
                        },
                },
            },
        };

        /// <summary>
        /// Holds all twelve members. Its text is the fallback column tooltip and the sort key in
        /// GetAvailableProperties, and it differs from the upper-case HeaderText set in
        /// CreateGridColumns.
        /// </summary>
        public static readonly Dictionary<Properties, string> PropertiesHeaders = new Dictionary<Properties, string>
        {
            {Properties.SecurityName, "Underlying Name"},
            {Properties.StrategyName, "Strategy"},
            {Properties.PortfolioName, "Portfolio"},
            {Properties.DividendValue, "Dividend Value"},
            {Properties.Quantity, "Quantity"},
            {Properties.PointValue, "Point Value"},
            {Properties.LotSize, "Lot Size"},
            {Properties.RealizedAssetCurrency, "Security Currency"},
            {Properties.TaxationPercent, "Taxation Percent"},
            {Properties.TaxesAmount, "Taxes Amount"},
            {Properties.ExchangeRate, "Security Exchange Rate"},
            {Properties.Realized, "Realized"},
        };

        /// <summary>
        /// Longer description per member, keyed like PropertiesHeaders and covering the same twelve
        /// members.
        /// </summary>
        public static readonly Dictionary<Properties, string> PropertiesTooltips = new Dictionary<Properties, string>
        {
            {Properties.SecurityName, "Name of underlying"},
            {Properties.StrategyName, "Name of strategy"},
            {Properties.PortfolioName, "Name of portfolio"},
            {Properties.DividendValue, "Dividend value"},
            {Properties.Quantity, "Quantity"},
            {Properties.PointValue, "Point value"},
            {Properties.LotSize, "Lot size"},
            {Properties.RealizedAssetCurrency, "Currency in which this dividend was paid"},
            {Properties.TaxationPercent, "Taxation percent"},
            {Properties.TaxesAmount, "Taxes amount"},
            {Properties.ExchangeRate, "Exchange rate of underlying"},
            {Properties.Realized, "Realized amount"},
        };

        #endregion // Categories and Tooltips

        #region Data

        private Security m_underlying;
        public virtual Security Security
        {
            get { return m_underlying; }
            set { m_underlying = value; }
        }

        /// <summary>
        /// Null, not empty, when no security is set, unlike StrategyName and PortfolioName.
        /// </summary>
        public virtual string SecurityName => Security?.Name;

        /// <summary>
        /// Null when the security or its strategy is missing; StrategyName, Portfolio and the
        /// Realized currency symbol all depend on this.
        /// </summary>
        public virtual StrategyContext Strategy => Security?.Strategy;

        public string StrategyName
        {
            get
            {
                // Falls back through Name, FileName, GetSuggestedName and finally a literal, so
                // the result is never null and is empty only when there is no strategy.
                if (Strategy == null)
                    return string.Empty;

                string name = Strategy.Name;
                if (string.IsNullOrEmpty(name))
                    name = Strategy.FileName;
                if (string.IsNullOrEmpty(name))
                    name = Strategy.GetSuggestedName();
                if (string.IsNullOrEmpty(name))
                    name = "Unnamed strategy";
                return name;
            }
        }

        /// <summary>
        /// Recomputed on every read by a linear scan of PortfolioData.instances. The match is on
        /// the strategy's FileName, not its Name, and the first portfolio listing that file wins.
        /// The result is null when there is no strategy, its file name is empty, or no portfolio
        /// lists it.
        /// </summary>
        public virtual PortfolioData Portfolio
        {
            get
            {
                PortfolioData ps = null;
                if (Strategy != null)
                {
                    string af = Strategy.FileName;
                    if (!string.IsNullOrEmpty(af))
                        foreach (PortfolioData s in PortfolioData.instances)
                            if (s != null && s.StrategyNames.Contains(af))
                            {
                                ps = s as PortfolioData;
                                break;
                            }
                }

                return ps;
            }
        }

        public virtual string PortfolioName
        {
            get
            {
                PortfolioData portfolio = Portfolio;
                if (portfolio == null)
                    return string.Empty;

                // A portfolio with an empty Name shows its PortfolioFileName, and one with neither
                // shows the literal below.
                string name = !string.IsNullOrEmpty(portfolio.Name) ? portfolio.Name : portfolio.PortfolioFileName;
                if (string.IsNullOrEmpty(name))
                    name = "Unnamed portfolio";
                return name;
            }
        }

        #endregion // Data

        #region Visual properties

        /// <summary>
        /// Pairs each enum key, boxed as object, with its header, ordered by the header text. For
        /// example, "Dividend Value" comes before "Exchange rate" and "Lot Size", whatever the enum
        /// order.
        /// </summary>
        public static List<Tuple<object, string>> GetAvailableProperties()
        {
            var list = new List<Tuple<object, string>>();
            foreach (var p in PropertiesHeaders.OrderBy(kv => kv.Value))
                list.Add(new Tuple<object, string>(p.Key, p.Value));
            return list;
        }

        // Map properties with delegates
        public readonly Dictionary<Properties, Func<object>> PropertiesMap = new Dictionary<Properties, Func<object>>();
        /// <summary>
        /// Both maps belong to the instance and are filled together once by InitPropertiesMap.
        /// PropertiesMap yields raw values and this one yields display strings.
        /// </summary>
        public readonly Dictionary<Properties, Func<string>> FormattedPropertiesMap = new Dictionary<Properties, Func<string>>();

        /// <summary>
        /// Returns without effect for a null panel. Otherwise it builds twelve column tags,
        /// replaces all existing panel columns with them, and numbers DisplayIndex 0 to 11 in the
        /// order the tags are added.
        /// </summary>
        public static void CreateGridColumns(GridPanel panel, object[] additionalParameters = null)
        {
            if (panel == null)
                return;

            var columns = new List<GenericColumnTag>();

            columns.Add(new GenericColumnTag
            {
                columnID = Properties.SecurityName,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                HeaderText = "UNDERLYING",
                Nome = "Underlying',''",
                ReadOnly = true
            });
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.StrategyName,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                HeaderText = "STRATEGY",
                Nome = "Subject",
                ReadOnly = true
            });
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.PortfolioName,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                HeaderText = "PORTFOLIO",
                Nome = "Subject2",
                ReadOnly = true
            });
            // "n5" shows five decimals with group separators, for example 0.5 as 0.50000.
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.DividendValue,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                HeaderText = "DVD VALUE",
                Nome = "DividendValue",
                ReadOnly = true,
                NumericFormat = "n5"
            });
            // Quantity and the currency columns set a custom CellType instead of a NumericFormat.
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.Quantity,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                HeaderText = "QUANTITY",
                Nome = "Quantity",
                ReadOnly = true,
                CellType = typeof(QuantityGridCell)
            });
            // "n0" rounds to a whole number with group separators, so 1234.4 shows as 1,234.
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.PointValue,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                HeaderText = "POINT VALUE",
                Nome = "PointValue",
                ReadOnly = true,
                NumericFormat = "n0"
            });
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.LotSize,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                HeaderText = "LOT SIZE",
                Nome = "LotSize",
                ReadOnly = true,
                NumericFormat = "n0"
            });
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.RealizedAssetCurrency,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                HeaderText = "SEC CUR",
                Nome = "Currency",
                ReadOnly = true,
                CellType = typeof(CurrencyGridCell)
            });
            // "F1" gives one decimal without grouping. The stored value is shown as is, so 15 is
            // shown as 15.0, not scaled like a fraction.
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.TaxationPercent,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                HeaderText = "TAX %",
                Nome = "TaxationPercent",
                ReadOnly = true,
                NumericFormat = "F1"
            });
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.TaxesAmount,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                HeaderText = "TAXES",
                Nome = "Taxes",
                ReadOnly = true,
                CellType = typeof(CurrencyGridCell)
            });
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.ExchangeRate,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                HeaderText = "SEC EX RT",
                Nome = "ExchangeRate",
                ReadOnly = true,
                NumericFormat = "n5"
            });
            columns.Add(new GenericColumnTag
            {
                columnID = Properties.Realized,
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                HeaderText = "REALIZED",
                Nome = "Realized",
                ReadOnly = true,
                CellType = typeof(CurrencyGridCell)
            });

            // Clearing first means a second call rebuilds the columns instead of appending
            // duplicates.
            panel.Columns.Clear();

            // Create and add tag columns
            int i = 0;
            foreach (GenericColumnTag GcTag in columns)
            {
                GridColumn col = (GridColumn)CreateColumn(GcTag);
                // Display order follows the list above, not the enum or GetDefaultLayout.
                col.DisplayIndex = i++;

                // Only columns that come back from CreateColumn without a tooltip get the header
                // text. For example, the UNDERLYING column gets "Underlying Name".
                if (string.IsNullOrEmpty(col.ToolTip))
                {
                    // The indexer throws KeyNotFoundException if a column uses a member missing
                    // from PropertiesHeaders.
                    col.ToolTip = PropertiesHeaders[(Properties)GcTag.columnID];
                }

                panel.Columns.Add(col);
            }
        }

        #endregion // Visual properties

        #region Factory

        /// <summary>
        /// Gives six columns, with Realized placed before TaxesAmount. For the portfolio view,
        /// StrategyName is inserted at index 0, which makes seven columns with the strategy first.
        /// </summary>
        public static List<Properties> GetDefaultLayout(bool forPortfolioView = false)
        {
            var l = new List<Properties>
                {
                    Properties.SecurityName,
                    Properties.DividendValue,
                    Properties.Quantity,
                    Properties.TaxationPercent,
                    Properties.Realized,
                    Properties.TaxesAmount,
                };
            // Portfolio-specific columns
            if (forPortfolioView)
            {
                l.Insert(0, Properties.StrategyName);
            }
            return l;
        }

        #endregion // Factory

        /// <summary>
        /// Building the maps here means every instance has both maps filled before any caller can
        /// read them.
        /// </summary>
        private DailyRealizedDividend()
        {
            InitPropertiesMap();
        }

        /// <summary>
        /// Returns null for a null dividend, but accepts a null sec, in which case the name columns
        /// are null or empty. Security is set first, and then six numeric values are copied from
        /// div.
        /// </summary>
        public static DailyRealizedDividend FromRegularDividend(Security sec, RealizedDividend div)
        {
            if (div == null)
                return null;

            var rd = new DailyRealizedDividend
            {
                Security = sec,
            };
            rd.DividendValue = div.DividendValue;
            rd.Quantity = div.Quantity;
            rd.PointValue = div.PointValue;
            rd.LotSize = div.LotSize;
            rd.TaxationPercent = div.TaxationPercent;
            rd.ExchangeRate = div.ExchangeRate;

            return rd;
        }

        // Initialize props
        private void InitPropertiesMap()
        {
            // Repeat calls do nothing. Without this guard, Dictionary.Add would throw
            // ArgumentException on the first duplicate key. Only one map is checked because both
            // are filled together.
            if (FormattedPropertiesMap.Count > 0)
                return;

            FormattedPropertiesMap.Add(Properties.SecurityName, () => SecurityName);
            FormattedPropertiesMap.Add(Properties.StrategyName, () => StrategyName);
            FormattedPropertiesMap.Add(Properties.PortfolioName, () => PortfolioName);
            // Invariant culture keeps the separators fixed regardless of the user's locale; for
            // example, 1234.5 becomes "1,234.50000".
            FormattedPropertiesMap.Add(Properties.DividendValue, () => DividendValue.ToString("N5", CultureInfo.InvariantCulture));
            FormattedPropertiesMap.Add(Properties.Quantity, () => Quantity.ToString("N5", CultureInfo.InvariantCulture));
            FormattedPropertiesMap.Add(Properties.PointValue, () => PointValue.ToString("n0", CultureInfo.InvariantCulture));
            FormattedPropertiesMap.Add(Properties.LotSize, () => LotSize.ToString("N5", CultureInfo.InvariantCulture));
            // The security's currency symbol is used, or none when there is no security.
            FormattedPropertiesMap.Add(Properties.RealizedAssetCurrency, () => RealizedAssetCurrency.ToCurrencyString(Security?.CurrencySymbol ?? string.Empty));
            // No culture is passed here, so the decimal separator follows the current culture; for
            // example, 15 becomes "15.0%" under the invariant culture.
            FormattedPropertiesMap.Add(Properties.TaxationPercent, () => TaxationPercent.ToString("F1") + "%");
            FormattedPropertiesMap.Add(Properties.TaxesAmount, () => TaxesAmount.ToCurrencyString(Security?.CurrencySymbol ?? string.Empty));
            // Ten decimals, five more than the grid column's "n5" format shows.
            FormattedPropertiesMap.Add(Properties.ExchangeRate, () => ExchangeRate.ToString("N10", CultureInfo.InvariantCulture));
            // The strategy's symbol is preferred. The security's symbol is used only when the
            // strategy or its CurrencySymbol is null, so an empty strategy symbol is still used.
            FormattedPropertiesMap.Add(Properties.Realized, () => Realized.ToCurrencyString(Strategy?.CurrencySymbol ?? Security?.CurrencySymbol ?? string.Empty));

            // Raw values boxed to object, with no formatting or culture applied. The name entries
            // can return null or empty strings as described on their properties.
            PropertiesMap.Add(Properties.SecurityName, () => SecurityName);
            PropertiesMap.Add(Properties.StrategyName, () => StrategyName);
            PropertiesMap.Add(Properties.PortfolioName, () => PortfolioName);
            PropertiesMap.Add(Properties.DividendValue, () => DividendValue);
            PropertiesMap.Add(Properties.Quantity, () => Quantity);
            PropertiesMap.Add(Properties.PointValue, () => PointValue);
            PropertiesMap.Add(Properties.LotSize, () => LotSize);
            PropertiesMap.Add(Properties.RealizedAssetCurrency, () => RealizedAssetCurrency);
            PropertiesMap.Add(Properties.TaxationPercent, () => TaxationPercent);
            PropertiesMap.Add(Properties.TaxesAmount, () => TaxesAmount);
            PropertiesMap.Add(Properties.ExchangeRate, () => ExchangeRate);
            PropertiesMap.Add(Properties.Realized, () => Realized);
        }
    }
}
