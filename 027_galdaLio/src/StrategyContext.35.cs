/*
 * Builds the columns of a SuperGrid panel that lists strategy properties, and supplies a default
 * choice of properties for it. CreateGridColumns makes one column descriptor per PropertyNames
 * entry, sorted by header text. It sets each descriptor's alignment, cell type, editability and
 * tooltip. Requested properties are then moved to the front as frozen columns, and the panel's
 * columns are replaced. An optional leading column named by a currency symbol is added first.
 * GetDefaultLayout returns a fresh property list that can be passed as the fourth additional
 * parameter of CreateGridColumns.
 */
using App.Trading;
using BaseItemsStatic;
using calneVo;
using beeDataFeed;
using renlaVel;
using zalneBex;
using elbeRen;
using galdaLio.Analysis;
using beeSettings;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// The additional parameters are read by position: [0] a bool that adds the currency
        /// column, [1] the currency symbol, [2] that column's header colour, [3] the properties to
        /// move to the front and freeze. Missing trailing entries keep their defaults.
        /// </summary>
        public static void CreateGridColumns(GridPanel panel, object[] additionalParameters = null)
        {
            if (panel == null)
            {
                return;
            }

            bool useMontecarloMaxProfitLoss = false;

            string currencySymbol = string.Empty;

            Color columnAggregate = Color.FromArgb(197, 203, 217);

            IList<Properties> visibleProperties = null;

            if (additionalParameters != null)
            {
                // A bad cast, such as a string at index 0, throws and is swallowed here. Values
                // read before the failing index are kept, and later ones keep their defaults.
                try
                {
                    if (additionalParameters.Length > 0)
                    {
                        useMontecarloMaxProfitLoss = (bool)additionalParameters[0];
                    }

                    if (additionalParameters.Length > 1)
                    {
                        // The as operator gives null for a non-string value rather than throwing,
                        // so this entry can never abort the block.
                        currencySymbol = additionalParameters[1] as string;
                    }

                    if (additionalParameters.Length > 2)
                    {
                        columnAggregate = (Color)additionalParameters[2];
                    }

                    if (additionalParameters.Length > 3)
                    {
                        visibleProperties = additionalParameters[3] as IList<Properties>;
                    }
                }
                catch
                {
                }
            }

            List<GenericColumnTag> list = new List<GenericColumnTag>();

            // Columns are ordered by their displayed header text, not by enum value. Any column
            // not moved to the front later keeps this alphabetical order.
            foreach (KeyValuePair<Properties, string> value in from x in PropertyNames
                                                               orderby x.Value
                                                               select x)
            {
                GenericColumnTag InternalColumnTag = new GenericColumnTag();

                // Properties in NumericProperties are right-aligned, and every other property is
                // left-aligned.
                if (NumericProperties.Contains(value.Key))
                {
                    (InternalColumnTag as GenericColumnTag).Alignment = Alignment.MiddleRight;
                }
                else
                {
                    (InternalColumnTag as GenericColumnTag).Alignment = Alignment.MiddleLeft;
                }

                (InternalColumnTag as GenericColumnTag).HeaderText = value.Value;
                (InternalColumnTag as GenericColumnTag).Width = 8;

                if (currencyProperties.Contains(value.Key))
                {
                    (InternalColumnTag as GenericColumnTag).CellType = typeof(CurrencyGridCell);
                }

                string tooltip;

                // When propertyTooltips has no entry, the header text is used as the tooltip. The
                // header overrides in the switch below come after this, so they do not change the
                // fallback.
                if (!propertyTooltips.TryGetValue(value.Key, out tooltip))
                {
                    tooltip = value.Value;
                }

                (InternalColumnTag as GenericColumnTag).Tooltip = tooltip;
                (InternalColumnTag as GenericColumnTag).AutoSize = false;
                (InternalColumnTag as GenericColumnTag).columnID = value.Key;
                (InternalColumnTag as GenericColumnTag).Filter = false;
                (InternalColumnTag as GenericColumnTag).Frozen = false;
                (InternalColumnTag as GenericColumnTag).IsVisible = true;
                (InternalColumnTag as GenericColumnTag).Nome = value.Value.Replace(' ', '_').Replace('%', '_');
                (InternalColumnTag as GenericColumnTag).NumericFormat = StringResx.GetString(typeof(StrategySettings), "_2DecimalsFormat");
                (InternalColumnTag as GenericColumnTag).ReadOnly = true;

                // These overrides run after the shared defaults. UserDefinedRealized and
                // CurrentExchageRate become the only editable columns, using a double input
                // editor. StatusColor and Color get colour cells and their own headers, and
                // StatusColor is also narrowed to 6.
                switch (value.Key)
                {
                    case Properties.UserDefinedRealized:
                        (InternalColumnTag as GenericColumnTag).ReadOnly = false;
                        (InternalColumnTag as GenericColumnTag).EditorType = typeof(beeGridDoubleInputEditControl);
                        break;
                    case Properties.StatusColor:
                        (InternalColumnTag as GenericColumnTag).HeaderText = StringResx.GetString(typeof(StrategiesManagement), "Gain\\Loss Net of Costs");
                        (InternalColumnTag as GenericColumnTag).Width = 6;
                        (InternalColumnTag as GenericColumnTag).MinWidth = 6;
                        (InternalColumnTag as GenericColumnTag).CellType = typeof(ColorGridCell);
                        break;
                    case Properties.Color:
                        (InternalColumnTag as GenericColumnTag).CellType = typeof(ColorGridCell);
                        (InternalColumnTag as GenericColumnTag).HeaderText = StringResx.GetString(typeof(Underlying), "Un_Realized");
                        break;
                    case Properties.InSession:
                        (InternalColumnTag as GenericColumnTag).CellType = typeof(BooleanGridCell);
                        break;
                    case Properties.CurrentExchageRate:
                        (InternalColumnTag as GenericColumnTag).ReadOnly = false;
                        (InternalColumnTag as GenericColumnTag).EditorType = typeof(beeGridDoubleInputEditControl);
                        break;
                }

                list.Add(InternalColumnTag);
            }

            int frozenCount = 0;

            if (visibleProperties != null && visibleProperties.Count > 0)
            {
                try
                {
                    List<GenericColumnTag> InternalColumnTagList = new List<GenericColumnTag>();

                    // Looping over visibleProperties on the outside keeps the caller's order for
                    // the frozen columns. Properties with no descriptor in list are skipped.
                    foreach (Properties j in visibleProperties)
                    {
                        foreach (var i in list)
                        {
                            if (i is GenericColumnTag)
                            {
                                if ((Properties)(i as GenericColumnTag).columnID == j)
                                {
                                    InternalColumnTagList.Add((GenericColumnTag)i);
                                }
                            }
                        }
                    }

                    int position = 0;

                    // Each selected descriptor is removed and reinserted at the next front slot.
                    // For example, list [A,B,C,D] with requested [C,A] becomes [C,A,B,D] with
                    // frozenCount 2.
                    foreach (var column in InternalColumnTagList)
                    {
                        if (column is GenericColumnTag)
                        {
                            (column as GenericColumnTag).Frozen = true;

                            list.Remove(column as GenericColumnTag);
                            list.Insert(position, (GenericColumnTag)column);
                            position += 1;
                            frozenCount += 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception here is logged and building continues. Columns already moved
                    // stay frozen, and frozenCount matches the moves made.
                    Logger.Iceberg.Error(ex as Exception);
                }
            }

            // Existing columns are removed so repeated calls rebuild the panel instead of
            // appending to it.
            panel.Columns.Clear();

            int j2 = 0;

            // The optional currency column takes display index 0 ahead of every property column.
            // It is counted in frozenCount, so the frozen region covers it and the moved columns.
            if (useMontecarloMaxProfitLoss)
            {
                GridColumn column2 = null;

                column2 = new GridColumn();
                column2.DisplayIndex = j2++;
                column2.Name = currencySymbol as string;
                // AllCells auto-sizing sizes the column to its content, while MinWidth 40 sets a
                // lower bound.
                column2.AutoSizeMode = ColumnAutoSizeMode.AllCells;
                column2.Width = 40;
                column2.MinWidth = 40;
                column2.Frozen = true;
                ((column2.HeaderStyles as VisualStyles<ColumnHeaderVisualStyle>).Default as ColumnHeaderVisualStyle).BackgroundColor = columnAggregate;

                panel.Columns.Add(column2 as GridColumn);

                frozenCount += 1;
            }

            // GetColum turns each descriptor into a GridColumn. Display indexes continue from 1
            // when the currency column was added, otherwise from 0.
            foreach (var column3 in list)
            {
                var gridColumn = column3.GetColum();
                (gridColumn as GridColumn).DisplayIndex = j2++;
                panel.Columns.Add(gridColumn as GridColumn);
            }

            // Because every frozen column now sits at the front, a count is enough to mark them.
            // Without the currency column and with two requested properties, this is 2.
            panel.FrozenColumnCount = frozenCount;
        }

        /// <summary>
        /// The flag picks between the Montecarlo and plain variants of max profit and max loss. The
        /// probability column instead depends on user permission checks.
        /// </summary>
        public static List<Properties> GetDefaultLayout(bool useMontecarloMaxProfitLoss)
        {
            Properties ProbabilityOfProfit;

            // The Montecarlo probability is used only when the user has the Montecarlo permission
            // and the administrator check also passes. Otherwise the plain probability is used.
            if (PaperTrade3.HasUserPermission(UserPermissions.Montecarlo) && UnderlyingForward.IsAdministrator())
            {
                ProbabilityOfProfit = Properties.ProfitProbabilityMC;
            }
            else
            {
                ProbabilityOfProfit = Properties.ProfitProbability;
            }

            Properties MaxProfit;

            // The same flag controls both MaxProfit and MaxLoss, so the two are always both
            // Montecarlo or both plain.
            if (useMontecarloMaxProfitLoss)
            {
                MaxProfit = Properties.MaxProfitMC;
            }
            else
            {
                MaxProfit = Properties.MaxProfit;
            }

            Properties MaxLoss;

            if (useMontecarloMaxProfitLoss)
            {
                MaxLoss = Properties.MaxLossMC;
            }
            else
            {
                MaxLoss = Properties.MaxLoss;
            }

            // A new 19-entry list is built on each call, so a caller can reorder or trim it
            // without affecting later calls. Its order becomes the order of the frozen columns
            // when passed to CreateGridColumns.
            return new List<Properties>
                {
                    Properties.AtNow
                 ,  Properties.UnRealized
                 ,  Properties.Realized
                 ,  Properties.RealizedEquity
                 ,  Properties.AtNowPercent
                 ,  MaxProfit
                 ,  MaxLoss
                 ,  Properties.DownsideBreakEvenPercent
                 ,  Properties.UpsideBreakEvenPercent
                 ,  Properties.ListDaysToExpiry
                 ,  Properties.ElapsedDays
                 ,  ProbabilityOfProfit
                 ,  Properties.DeltaPercent
                 ,  Properties.GammaPercent
                 ,  Properties.Theta
                 ,  Properties.Vega
                 ,  Properties.Rho
                 ,  Properties.BrokerCosts
                 ,  Properties.ValueAtRisk
                 };
        }
    }
}
