/*
 * Presents one realized dividend of a security as a grid row, adding security, strategy and
 * portfolio names to the numeric values inherited from RealizedDividend. Each column is reachable
 * by a Properties key in two ways: as a raw value and as a formatted string, through per-instance
 * lambda maps. Instances come only from FromRegularDividend, which attaches the security and
 * copies the numeric inputs. Static tables supply category grouping, headers and tooltips;
 * CreateGridColumns builds matching SuperGrid columns and GetDefaultLayout picks the default
 * visible set. Names are recomputed on every read, so later changes to the security, its strategy
 * or the portfolio list show up without rebuilding the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using beeUI;
using calneVo;
using renlaVel;
using galdaLio.Portfolio;
using galdaLio.Resources;


using CultureInfo = System.Globalization.CultureInfo;
using Color = System.Drawing.Color;

using Formats = beeBaseItems.Formats;
using Security = galdaLio.Security;
using PortfolioData = galdaLio.Portfolio.PortfolioData;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace galdaLio.Strategies
{
    public class DailyRealizedDividend : RealizedDividend
    {
        /// <summary>
        /// Last fallback in StrategyName, used once the name, file name and suggested name are all
        /// empty.
        /// </summary>
        private const string UnnamedStrategyText = "(unnamed strategy)";
        /// <summary>
        /// Last fallback in PortfolioName, used once both the portfolio name and its file name are
        /// empty.
        /// </summary>
        private const string UnnamedPortfolioText = "(unnamed portfolio)";

        /// <summary>
        /// Property tree whose root has no direct children and two groups: Miscellaneous holds the
        /// three name properties and Inputs holds the nine numeric ones, so each of the twelve
        /// Properties values appears exactly once.
        /// </summary>
        public static readonly PropertyCategory<Properties> Categories = new PropertyCategory<Properties>()
        {
            Name = Strings._Inputs,
            Childs = null,
            SubItems = new List<PropertyCategory<Properties>>
            {
                new PropertyCategory<Properties>
                {
                    Name = Strings.Miscellaneous,
                    Childs = new List<Properties>
                    {
                        Properties.SecurityName,
                        Properties.StrategyName,
                        Properties.PortfolioName,
                    },
                },
                new PropertyCategory<Properties>
                {
                    Name = Strings._Inputs,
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
            }
        };

        /// <summary>
        /// Header text for every Properties value. CreateGridColumns indexes this table for each
        /// column and GetAvailableProperties sorts by it, so a new enum value without an entry here
        /// makes the indexer throw KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<Properties, string> PropertiesHeaders = new Dictionary<Properties, string>()
        {
            { Properties.SecurityName,              Strings.SecurityColumnHeader  },
            { Properties.StrategyName,              Strings.StrategyColumnHeader  },
            { Properties.PortfolioName,             Strings.PortfolioColumnHeader },
            { Properties.DividendValue,             Strings.DividendColumnHeader  },
            { Properties.Quantity,                  Strings.QuantityColumnHeader  },
            { Properties.PointValue,                Strings.PointValueColumnHeader },
            { Properties.LotSize,                   Strings.LotSizeColumnHeader   },
            { Properties.RealizedAssetCurrency   ,  Strings.CurrencyColumnHeader  },
            { Properties.TaxationPercent         ,  Strings.TaxationPercentColumnHeader },
            { Properties.TaxesAmount             ,  Strings.TaxColumnHeader   },
            { Properties.ExchangeRate            ,  Strings.ExchangeRateColumnHeader   },
            { Properties.Realized                ,  Strings.RealizedDividendColumnHeader }
        };

        /// <summary>
        /// Tooltip text keyed by the same twelve Properties values as the headers.
        /// </summary>
        public static readonly Dictionary<Properties, string> PropertiesTooltips = new Dictionary<Properties, string>()
        {
            { Properties.SecurityName,                Strings.DividendsSecurityNameTooltip            },
            { Properties.StrategyName,                Strings.DividendsStrategyNameTooltip            },
            { Properties.PortfolioName,               Strings.DividendsPortfolioNameTooltip           },
            { Properties.DividendValue,               Strings.DividendValueTooltip                    },
            { Properties.Quantity,                    Strings.QuantityTooltip                         },
            { Properties.PointValue,                  Strings.PointValueTooltip                       },
            { Properties.LotSize,                     Strings.LotSizeTooltip                          },
            { Properties.RealizedAssetCurrency   ,    Strings.DividendsRealizedAssetCurrencyTooltip   },
            { Properties.TaxationPercent         ,    Strings.TaxationPercentTooltip                  },
            { Properties.TaxesAmount             ,    Strings.TaxesAmountTooltip                      },
            { Properties.ExchangeRate            ,    Strings.ExchangeRateTooltip                     },
            { Properties.Realized                ,    Strings.DividendsRealizedTooltip                }
        };

        /// <summary>
        /// Raw value getters per property, filled by InitMap from the constructor. Each lambda
        /// captures this and reads the live property on every call, so results follow later
        /// changes; numeric values come back boxed.
        /// </summary>
        public readonly Dictionary<Properties, Func<object>> PropertiesMap = new Dictionary<Properties, Func<object>>();
        /// <summary>
        /// String getters per property. Numbers use the invariant culture, so output does not
        /// depend on the machine's regional settings.
        /// </summary>
        public readonly Dictionary<Properties, Func<string>> FormattedPropertiesMap = new Dictionary<Properties, Func<string>>(); 

        private Security _Security;
        public virtual Security Security
        {
            get => _Security;
            set => _Security = value;
        }
        /// <summary>
        /// Null when no security is attached.
        /// </summary>
        public virtual string SecurityName
        {
            get => Security?.Name;
        }
                
        /// <summary>
        /// Null when there is no security or the security has no strategy; StrategyName and
        /// Portfolio both start from this.
        /// </summary>
        public virtual StrategyContext Strategy
        {
            get => Security?.Strategy;
        }

        /// <summary>
        /// Never returns null. It gives an empty string only when there is no strategy, and
        /// otherwise the first non-empty of Name, FileName and GetSuggestedName, else the
        /// placeholder; e.g. Name "" and FileName "a.strat" gives "a.strat".
        /// </summary>
        public string StrategyName
        {
            get
            {
                if (Strategy == null) return string.Empty;

                string name = Strategy.Name;
                if (string.IsNullOrEmpty(name)) name = Strategy.FileName;
                if (string.IsNullOrEmpty(name)) name = Strategy.GetSuggestedName();
                if (string.IsNullOrEmpty(name)) name = UnnamedStrategyText;
                return name;
            }
        }

        /// <summary>
        /// Finds the portfolio by the strategy's file name, so a strategy that has never been given
        /// a file name never has a portfolio. Null also results when there is no strategy or no
        /// portfolio lists the file.
        /// </summary>
        public virtual PortfolioData Portfolio
        {
            get
            {
                if (Strategy == null) return null;
                if (string.IsNullOrEmpty(Strategy.FileName)) return null;
                
                object holder = null;
                // Linear scan of the shared PortfolioData.instances on every read; if several
                // portfolios list the same file, the first one found wins.
                foreach (var p in PortfolioData.instances)
                {
                    // The is-test is false for null entries, so null items in the collection are
                    // skipped rather than dereferenced.
                    if (p is PortfolioData && p.StrategyNames.Contains(Strategy.FileName))
                    {
                        holder = p;
                        break;
                    }
                }
                return holder as PortfolioData;
            }
        }

        /// <summary>
        /// Empty string when no portfolio matches; otherwise the Name, then the PortfolioFileName,
        /// then the placeholder.
        /// </summary>
        public virtual string PortfolioName
        {
            get
            {
                object holder = Portfolio;
                if (holder == null) return string.Empty;

                string name = (holder as PortfolioData).Name;
                if (string.IsNullOrEmpty(name)) name = (holder as PortfolioData).PortfolioFileName;
                if (string.IsNullOrEmpty(name)) name = UnnamedPortfolioText;
                return name;
            }
        }

        /// <summary>
        /// Private, so instances are built only inside this class; InitMap runs here so both maps
        /// are complete before any caller can read them.
        /// </summary>
        private DailyRealizedDividend()
        {
            InitMap();
        }

        /// <summary>
        /// Returns null for a null dividend. A null sec is accepted and leaves SecurityName null
        /// and the other names empty. Only the six inputs below are copied; RealizedAssetCurrency,
        /// TaxesAmount and Realized are read through RealizedDividend's own members and are not
        /// assigned here.
        /// </summary>
        public static DailyRealizedDividend FromRegularDividend(Security sec, RealizedDividend div)
        {
            if (div == null) return null;

            DailyRealizedDividend res = new DailyRealizedDividend()
            {
                Security = sec
            };

            res.DividendValue = div.DividendValue;
            res.Quantity = div.Quantity;          
            res.PointValue = (div).PointValue;
            res.LotSize = div.LotSize;
            res.TaxationPercent = div.TaxationPercent;
            res.ExchangeRate = div.ExchangeRate;

            return res;
        }

        /// <summary>
        /// Pairs each Properties value, boxed as object, with its header, sorted by header text
        /// using the default string comparer. The list order therefore follows the current
        /// culture's text ordering, not the enum order.
        /// </summary>
        public static List<Tuple<object, string>> GetAvailableProperties()
        {
            List<Tuple<object, string>> res = new List<Tuple<object, string>>();

            foreach (var kpair in PropertiesHeaders.OrderBy(kp => kp.Value))
            {
                Tuple<object, string> m = new Tuple<object, string>(kpair.Key, kpair.Value);
                res.Add(m);
            }
            return res;
        }


        /// <summary>
        /// Each map is filled only while empty, so a repeated call adds nothing instead of throwing
        /// on duplicate keys from Dictionary.Add.
        /// </summary>
        private void InitMap()
        {
            if (PropertiesMap.Count <= 0)
            {
                PropertiesMap.Add(Properties.SecurityName,                () => SecurityName );
                PropertiesMap.Add(Properties.StrategyName,                () => StrategyName );
                PropertiesMap.Add(Properties.PortfolioName,               () => PortfolioName);
                PropertiesMap.Add(Properties.DividendValue,               () => DividendValue);
                PropertiesMap.Add(Properties.Quantity,                    () => Quantity );
                PropertiesMap.Add(Properties.PointValue,                  () => PointValue);
                PropertiesMap.Add(Properties.LotSize,                     () => LotSize );
                PropertiesMap.Add(Properties.RealizedAssetCurrency   ,    () => RealizedAssetCurrency );
                PropertiesMap.Add(Properties.TaxationPercent         ,    () => TaxationPercent );
                PropertiesMap.Add(Properties.TaxesAmount             ,    () => TaxesAmount );
                PropertiesMap.Add(Properties.ExchangeRate            ,    () => ExchangeRate );
                PropertiesMap.Add(Properties.Realized                ,    () => Realized );
            }

            if (FormattedPropertiesMap.Count <= 0)
            {
                FormattedPropertiesMap.Add(Properties.SecurityName,             () => SecurityName                                  );
                FormattedPropertiesMap.Add(Properties.StrategyName,             () => StrategyName                                  );
                FormattedPropertiesMap.Add(Properties.PortfolioName,            () => PortfolioName                                 );
                // The Formats constants are taken as they stand; only the two literal formats here
                // are fixed in this file.
                FormattedPropertiesMap.Add(Properties.DividendValue,            () => DividendValue.ToString(Formats.F4, CultureInfo.InvariantCulture));
                FormattedPropertiesMap.Add(Properties.Quantity,                 () => Quantity.ToString(Formats.F0, CultureInfo.InvariantCulture)  );
                FormattedPropertiesMap.Add(Properties.PointValue,               () => PointValue.ToString(Formats.BB2, CultureInfo.InvariantCulture));
                FormattedPropertiesMap.Add(Properties.LotSize,                  () => LotSize.ToString(Formats.BB2, CultureInfo.InvariantCulture) );
                // Uses the security's currency symbol, or no symbol when there is no security or
                // it has none.
                FormattedPropertiesMap.Add(Properties.RealizedAssetCurrency,    () => RealizedAssetCurrency.ToCurrencyString(Security?.CurrencySymbol ?? string.Empty) );
                // The "0.0" format does not scale the value, so a stored 12.5 shows as "12.5%" and
                // 12 as "12.0%".
                FormattedPropertiesMap.Add(Properties.TaxationPercent,          () => TaxationPercent.ToString("0.0", CultureInfo.InvariantCulture) + "%"  );
                FormattedPropertiesMap.Add(Properties.TaxesAmount,              () => TaxesAmount.ToCurrencyString(Security?.CurrencySymbol ?? string.Empty) );
                FormattedPropertiesMap.Add(Properties.ExchangeRate,             () => ExchangeRate.ToString(Formats.F2, CultureInfo.InvariantCulture));
                // Prefers the strategy's currency symbol and uses the security's only when the
                // strategy or its symbol is null. An empty strategy symbol is still used, and this
                // column can show a different symbol from the other currency columns.
                FormattedPropertiesMap.Add(Properties.Realized,                 () => (Realized).ToCurrencyString(Strategy?.CurrencySymbol ?? Security?.CurrencySymbol ?? string.Empty));
            }
        }

        /// <summary>
        /// Returns without change for a null panel. Otherwise it replaces every existing column
        /// with twelve read-only columns built in enum order; a tag whose GetColum returns null is
        /// skipped.
        /// </summary>
        public static void CreateGridColumns(GridPanel panel, object[] additionalParameters = null)
        {
            if (panel == null) return;
                        
            List<GenericColumnTag> tags = new List<GenericColumnTag>();
            
            tags.Add(new GenericColumnTag() { columnID = Properties.SecurityName,          AutoSize = false, Alignment = Alignment.MiddleLeft,     HeaderText = Strings.SecurityColumnHeader,            Nome = nameof(Properties.SecurityName), ReadOnly = true,                             });
            tags.Add(new GenericColumnTag() { columnID = Properties.StrategyName,          AutoSize = false, Alignment = Alignment.MiddleLeft,     HeaderText = Strings.StrategyColumnHeader,            Nome = nameof(Properties.StrategyName), ReadOnly = true,                            });
            tags.Add(new GenericColumnTag() { columnID = Properties.PortfolioName,         AutoSize = false, Alignment = Alignment.MiddleLeft,     HeaderText = Strings.PortfolioColumnHeader,           Nome = nameof(Properties.PortfolioName), ReadOnly = true,                             });
            tags.Add(new GenericColumnTag() { columnID = Properties.DividendValue,         AutoSize = false, Alignment = Alignment.MiddleRight,    HeaderText = Strings.DividendColumnHeader,            Nome = nameof(Properties.DividendValue), ReadOnly = true, NumericFormat = Formats.F4 });
            // Quantity and the three currency columns use dedicated cell types instead of a
            // NumericFormat string.
            tags.Add(new GenericColumnTag() { columnID = Properties.Quantity,              AutoSize = false, Alignment = Alignment.MiddleRight,    HeaderText = Strings.QuantityColumnHeader,            Nome = nameof(Properties.Quantity), ReadOnly = true,               CellType = typeof(QuantityGridCell)});
            tags.Add(new GenericColumnTag() { columnID = Properties.PointValue,            AutoSize = false, Alignment = Alignment.MiddleRight,    HeaderText = Strings.PointValueColumnHeader,          Nome = nameof(Properties.PointValue), ReadOnly = true, NumericFormat = Formats.BB2, });
            tags.Add(new GenericColumnTag() { columnID = Properties.LotSize,               AutoSize = false, Alignment = Alignment.MiddleRight,    HeaderText = Strings.LotSizeColumnHeader,             Nome = nameof(Properties.LotSize), ReadOnly = true, NumericFormat = Formats.BB2, });                                  
            tags.Add(new GenericColumnTag() { columnID = Properties.RealizedAssetCurrency, AutoSize = false, Alignment = Alignment.MiddleRight,    HeaderText = Strings.CurrencyColumnHeader,            Nome = nameof(Properties.RealizedAssetCurrency ), ReadOnly = true, CellType = typeof(CurrencyGridCell) });            
            // The quoted % is a literal, so the value is not multiplied by 100: 12.5 shows "12.5%"
            // and 12.25 shows "12.25%". The grid can therefore show one more decimal than
            // FormattedPropertiesMap's "0.0".
            tags.Add(new GenericColumnTag() { columnID = Properties.TaxationPercent,       AutoSize = false, Alignment = Alignment.MiddleRight,    HeaderText = Strings.TaxationPercentColumnHeader,     Nome = nameof(Properties.TaxationPercent), ReadOnly = true, NumericFormat = "0.0#'%'" }); 
            tags.Add(new GenericColumnTag() { columnID = Properties.TaxesAmount,           AutoSize = false, Alignment = Alignment.MiddleRight,    HeaderText = Strings.TaxColumnHeader,                 Nome = nameof(Properties.TaxesAmount), ReadOnly = true, CellType = typeof(CurrencyGridCell) }); 
            tags.Add(new GenericColumnTag() { columnID = Properties.ExchangeRate,          AutoSize = false, Alignment = Alignment.MiddleRight,    HeaderText = Strings.ExchangeRateColumnHeader,        Nome = nameof(Properties.ExchangeRate), ReadOnly = true, NumericFormat = Formats.F2 }); 
            tags.Add(new GenericColumnTag() { columnID = Properties.Realized,              AutoSize = false, Alignment = Alignment.MiddleRight,    HeaderText = Strings.RealizedDividendColumnHeader,    Nome = nameof(Properties.Realized), ReadOnly = true, CellType = typeof(CurrencyGridCell) });

            // Clearing first means that calling this again rebuilds the columns rather than
            // appending a second set.
            panel.Columns.Clear();
            int ii = 0;
            foreach (GenericColumnTag t in tags)
            {
                GridColumn col = t.GetColum();

                if (col != null)
                {
                    // Saves the tooltip GetColum produced before the next lines overwrite
                    // col.ToolTip.
                    col.SetAttachedColumnToolTip(col.ToolTip);
                    
                    AutofitTitleGridCell.SetName(col, col.HeaderText);
                    AutofitTitleGridCell.SetText(col, col.HeaderText);

                    // The visible tooltip becomes the header string; the cast works because
                    // columnID was set from a Properties value above.
                    col.ToolTip = PropertiesHeaders[(Properties)t.columnID];
                    // ii only advances for columns actually added, so priorities stay contiguous
                    // from 0 even if a tag yields no column.
                    AutofitTitleGridCell.SetPriority(col, ii++);

                    panel.Columns.Add(col);
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. For the portfolio view
        /// StrategyName is inserted first, giving StrategyName, SecurityName, DividendValue,
        /// Quantity, TaxationPercent, Realized, TaxesAmount.
        /// </summary>
        public static List<Properties> GetDefaultLayout(bool forPortfolioView = false)
        {
            var res = new List<Properties>() {
                                        Properties.SecurityName,
                                        Properties.DividendValue,
                                        Properties.Quantity,
                                        Properties.TaxationPercent,
                                        Properties.Realized,
                                        Properties.TaxesAmount};

            if (forPortfolioView)
            {
                res.Insert(0, Properties.StrategyName);
            }

            return res;
        }

        /// <summary>
        /// Explicit contiguous values 0 to 11. Each value is a key in PropertiesHeaders,
        /// PropertiesTooltips and both instance maps, and is the columnID of its grid column, so
        /// adding a value means adding it to all of them.
        /// </summary>
        public enum Properties
        {
            SecurityName = 0,
            StrategyName = 1,
            PortfolioName = 2,
            DividendValue = 3,
            Quantity = 4,
            PointValue = 5,
            LotSize = 6,
            RealizedAssetCurrency = 7,
            TaxationPercent = 8,
            TaxesAmount = 9,
            ExchangeRate = 10,
            Realized = 11            
        }

    }
}
