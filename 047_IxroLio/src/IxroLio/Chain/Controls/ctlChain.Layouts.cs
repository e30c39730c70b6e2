/*
 * Chooses a column arrangement for the chain grid from the initial layout setting and the WhatIf
 * flag, and reads back information about the grid's columns. ApplyChainLayout switches on
 * initialLayout to pick one Apply method and then calls INT_AutoSize. Each Apply method builds an
 * ordered list of ChainColumns IDs and passes it to SetLayout with true. The remaining helpers
 * scan superGrid.PrimaryGrid.Columns, matching the ID in each column's GenericColumnTag against
 * visibleColumns, hiddenColumns or chooserItems, or collecting the visible IDs in display order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using DevComponents.DotNetBar;
using beeUI;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using System.Windows.Forms;
using calneVo;
using elbeRen;
using galdaLio.Options;
using beeSettings;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors.DateTimeAdv;
using galdaLio;
using IxroLio.Payoff.Controls;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        /// Selects the layout
        /// </summary>
        private void ApplyChainLayout()
        {
            // When a case's WhatIf or permission condition fails, no layout is applied and the
            // grid keeps its current columns.
            switch (initialLayout)
            {
                case ChainInitialLayout.CHAIN:
                    ApplyStandardChainLayout();
                    break;
                case ChainInitialLayout.WHATIF:
                    if(WhatIf == true)
                    {
                        ApplyExtendedWhatIfLayout();
                    }
                    break;
                case ChainInitialLayout.COMPARISON:
                    if(WhatIf == false)
                    {
                        ApplyWhatIfLayout();
                    }
                    break;
                // This is the only case that applies a layout for both WhatIf values: the
                // comparison layout when WhatIf is true, and the default layout otherwise.
                case ChainInitialLayout.EXTENDED_CHAIN:
                    if(WhatIf == true)
                    {
                        ApplyComparisonLayout();
                    }
                    else
                    {
                        ApplyDefaultLayout();
                    }
                    break;
                case ChainInitialLayout.EXTENDED_WHATIF:
                    if(WhatIf == true)
                    {
                        ApplyExtendedChainLayout();
                    }
                    break;
                case ChainInitialLayout.EXTENDED_COMPARISON:
                    // This is the same three-part test that ApplyComparisonLayout uses to add its
                    // extra columns: a loaded planner, WhatIf false, and the
                    // ProbabilityCalculations permission.
                    if (planner.IsLoaded && WhatIf == false && WhatIfSettings.HasPermission(UserPermissions.ProbabilityCalculations))
                    {
                        ApplyExtendedWhatIfLayout();
                    }
                    break;
                case ChainInitialLayout.VOLUME:
                    if(WhatIf == false)
                    {
                        ApplyVolumeLayout();
                    }
                    break;
                // Any value not listed above gets the what-if layout, and only when WhatIf is
                // true.
                default:
                    if(WhatIf == true)
                    {
                        ApplyWhatIfLayout();
                    }
                    break;
            }

            // Auto-sizing runs after every branch, including those that applied no layout.
            INT_AutoSize();

        }


        /// <summary>
        /// Sets the standard chain columns layout
        /// </summary>
        private void ApplyStandardChainLayout()
        {
            // The list holds column IDs in the order they are to be shown; every layout in this
            // file passes true as SetLayout's second argument.
            object defaultColumnsLayout = new List<int>()
            {
                3, 4, 0, 6, 22, 23, 26, 25, 27, 28, 2, 29, 1, 30, 31, 32, 60, 33, 61, 35, 34, 36, 37, 39, 40, 56, 62, 58, 59
            };

            //Edit the columns
            SetLayout(defaultColumnsLayout as List<int>, true);
        }


        /// <summary>
        /// Arranging the columns layout, with the extra columns when they are allowed
        /// </summary>
        private void ApplyComparisonLayout()
        {
            object defaultColumnsLayout;

            // When all three conditions hold, the list gains IDs 69, 65, 63 and 64 after 0, and
            // 67, 66, 68 and 70 after 40. Otherwise it matches the standard chain list without 6
            // and 56.
            if (planner.IsLoaded && WhatIf == false && WhatIfSettings.HasPermission(UserPermissions.ProbabilityCalculations))
            {
                defaultColumnsLayout = new List<int>()
                {
                    3, 4, 0, 69, 65, 63, 64, 22, 23, 26, 25, 27, 28, 2, 29, 1, 30, 31, 32, 60, 33, 61, 35, 34, 36, 37, 39, 40, 67, 66, 68, 70, 62, 58, 59
                };
            }
            else
            {
                defaultColumnsLayout = new List<int>()
                {
                    3, 4, 0, 22, 23, 26, 25, 27, 28, 2, 29, 1, 30, 31, 32, 60, 33, 61, 35, 34, 36, 37, 39, 40, 62, 58, 59
                };
            }

            SetLayout(defaultColumnsLayout as List<int>, true);
        }


        /// <summary>
        /// Sets the what-if columns layout
        /// </summary>
        private void ApplyWhatIfLayout()
        {
            object defaultColumnsLayout = new List<int>()
            {
                3, 4, 5, 6, 8, 26, 25, 27, 28, 2, 29, 1, 30, 31, 32, 60, 33, 61, 35, 34, 36, 37, 54, 56, 57, 58, 59
            };

            SetLayout(defaultColumnsLayout as List<int>, true);
        }


        /// <summary>
        /// Sets the default columns layout
        /// </summary>
        private void ApplyDefaultLayout()
        {
            // This is the only layout whose list comes from GetDefaultColumnsLayout instead of a
            // fixed literal; the as cast hands SetLayout null if that object is not a List<int>.
            object defaultColumnsLayout = GetDefaultColumnsLayout();
            SetLayout(defaultColumnsLayout as List<int>, true);
        }


        /// <summary>
        /// Setting the View to volume
        /// </summary>
        private void ApplyVolumeLayout()
        {
            // The volume list keeps the standard leading IDs 3, 4 and 0, then inserts 6, 8, 11,
            // 10, 5 and 9 before the shared run that starts at 26.
            object defaultColumnsLayout = new List<int>()
            {
                3, 4, 0, 6, 8, 11, 10, 5, 9, 26, 25, 27, 28, 2, 29, 1, 30, 31, 32, 60, 33, 61, 35, 34, 36, 37, 53, 57, 51, 52, 54, 56, 62, 58, 59
            };

            SetLayout(defaultColumnsLayout as List<int>, true);

        }


        /// <summary>
        /// Sets the extended what-if columns layout
        /// </summary>
        private void ApplyExtendedWhatIfLayout()
        {
            // Unlike the standard, comparison, what-if and volume lists, this one does not start
            // with IDs 3 and 4.
            object defaultColumnsLayout = new List<int>()
            {
                6, 8, 22, 23, 7, 24, 2, 29, 1, 30, 31, 55, 32, 60, 33, 61, 38, 39, 40, 54, 56
            };

            SetLayout(defaultColumnsLayout as List<int>, true);
        }


        /// <summary>
        /// Sets the view to extended chain
        /// </summary>
        private void ApplyExtendedChainLayout()
        {
            // This list also omits the leading 3 and 4 and starts with ID 10; it shares the run 2,
            // 29, 1, 30, 31, 32, 60, 33, 61 with the other layouts.
            object defaultColumnsLayout = new List<int>()
            {
                10, 6, 5, 12, 8, 18, 19, 20, 21, 22, 23, 7, 24, 2, 29, 1, 30, 31, 32, 60, 33, 61, 38, 55, 39, 40, 41, 42, 43, 44, 54, 50, 57, 56, 51
            };

            //Apply a layout
            SetLayout(defaultColumnsLayout as List<int>, true);
        }


        /// <summary>
        /// Tells whether a visible column belongs to the tracked visible columns
        /// </summary>
        /// <returns></returns>
        private bool HasVisibleChainColumn()
        {
            bool selected = false;
            // The scan stops at the first visible, tagged column whose ID is in visibleColumns.
            // Untagged and hidden columns are skipped, so an empty grid returns false.
            foreach (GridColumn c in superGrid.PrimaryGrid.Columns)
            {
                if (c != null && c.Visible)
                {
                    GenericColumnTag gct = c.Tag as GenericColumnTag;
                    if (gct != null)
                    {
                        // The tag's columnID is cast straight to ChainColumns, with no range check
                        // before the set lookup.
                        ChainColumns civ = (ChainColumns)gct.columnID;
                        if (visibleColumns.Contains(civ))
                        {
                            selected = true;
                            break;
                        }
                    }
                }
            }

            return selected;
        }


        /// <summary>
        /// Tells whether a visible column belongs to the tracked hidden columns
        /// </summary>
        /// <returns></returns>
        private bool HasHiddenChainColumn()
        {
            bool selected = false;
            // This is the same scan as HasVisibleChainColumn, but against hiddenColumns. Only
            // visible grid columns are tested, so true means a column listed as hidden is
            // currently shown.
            foreach (GridColumn c in superGrid.PrimaryGrid.Columns)
            {
                if (c != null && c.Visible)
                {
                    GenericColumnTag gct = c.Tag as GenericColumnTag;
                    if (gct != null)
                    {
                        ChainColumns civ = (ChainColumns)gct.columnID;
                        if (hiddenColumns.Contains(civ))
                        {
                            selected = true;
                            break;
                        }
                    }
                }
            }

            return selected;
        }


        /// <summary>
        /// Gets the label of the column
        /// </summary>
        /// <param name="c"></param>
        /// <param name="qivcode"></param>
        /// <returns></returns>
        private string GetColumnText(GridColumn c, out ChainColumns qivcode)
        {
            // The fallback text is ChainColumns value 0 turned into a string. It is returned for a
            // null column, a column without a GenericColumnTag, or a column with no title.
            qivcode = 0;
            object resultColumnAlias = qivcode.ToString();

            if (c == null)
            {
                return resultColumnAlias as string;
            }

            GenericColumnTag bColumnTag = c.Tag as GenericColumnTag;

            if (bColumnTag == null)
            {
                return resultColumnAlias as string;
            }

            // From here on, the out parameter holds the tag's ID, even when the fallback text is
            // returned because no title was found.
            qivcode = (ChainColumns)bColumnTag.columnID;


            IComparable<string> resultColumnCode = GetColumnTitle(qivcode);

            // A null or empty title from chooserItems falls back to the value-0 text, not to the
            // column's own ID.
            if (string.IsNullOrEmpty(resultColumnCode as string))
                return resultColumnAlias as string;
            else
                return (string)resultColumnCode;


        }


        /// <summary>
        /// Searches chooserItems in a line for the first entry whose Item1 matches the code and
        /// returns its Item2 as a string. If no entry matches, it returns string.Empty.
        /// </summary>
        private string GetColumnTitle(ChainColumns qivCode)
        {
            object result = string.Empty;


            foreach (var item in chooserItems)
            {
                
                // Null entries are skipped, and the first match wins if the same code appears more
                // than once.
                if (item == null || (ChainColumns)item.Item1 != qivCode)
                {
                    continue;
                }
                else
                    result = item.Item2;

                break;
            }

            return result as string;
        }



        /// <summary>
        /// Gets the current chain columns layout
        /// </summary>
        /// <returns> list of columns in order </returns>
        public List<int> GetCurrentChainLayout()
        {
            // Keying by DisplayIndex makes Values come out in on-screen order. For example, IDs at
            // display indexes 5, 1 and 3 are returned in the order of indexes 1, 3, 5. Add throws
            // ArgumentException if two visible, tagged columns share a DisplayIndex.
            var outRes = new SortedDictionary<int, int>();

            foreach (GridColumn item in superGrid.PrimaryGrid.Columns)
            {
                if (item == null || item.Tag == null || !item.Visible)
                {
                    continue;
                }

                GenericColumnTag generictag = item.Tag as GenericColumnTag;

                // Columns whose Tag is not a GenericColumnTag are skipped, as are hidden ones, so
                // the list holds only the IDs of visible, tagged columns.
                if (generictag is GenericColumnTag)
                {
                    ChainColumns qiv = (ChainColumns)generictag.columnID;

                    outRes.Add(item.DisplayIndex, (int)qiv);

                    continue;
                }
            }

            return outRes.Values.ToList();
        }
    }
}
