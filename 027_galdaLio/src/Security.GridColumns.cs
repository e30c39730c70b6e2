/*
 * Builds the column set of a SuperGrid panel from a static map of property keys to header texts.
 * Each header becomes a column description. Its alignment depends on whether the property is
 * numeric, and a registered change handler, when one exists, supplies its cell, render and editor
 * types, format and read-only state. Columns are added in header-text order, after an optional
 * fixed-width index column and any requested frozen properties. The panel's frozen count is then
 * set to cover those leading columns.
 */
#region Using Directives

using zalneBex;
using galdaLio.Options;
using galdaLio.Options.PutCallParity;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Resources;
using galdaLio.WhatIf;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using galdaLio.Hedging;
using galdaLio.Underlyings;

#endregion Using Directives

namespace galdaLio
{
    public partial class Security : IDisposable
    {
        #region Methods

        /// <summary>
        /// additionalParameters is read by position: [0] a bool that adds an index column, [1] that
        /// column's header text, [2] its header text color and [3] a list of properties to freeze.
        /// A shorter array leaves the later settings at their defaults.
        /// </summary>
        public static void CreateGridColumns(GridPanel panel, object[] additionalParameters = null)
        {
            if (panel == null) { return; }

            bool addIndexColumn = false;
            string indexHeaderText = String.Empty;
            Color headerTextColor = My.Profile.AmountNeg;
            IList<Properties> frozenProperties = null;

            if (additionalParameters != null)
            {
                // A failed cast stops reading at that position, so that setting and every later
                // one keep their defaults while earlier ones stay applied.
                try
                {
                    if (additionalParameters.Length > 0) { addIndexColumn = (bool)additionalParameters[0]; }
                    if (additionalParameters.Length > 1) { indexHeaderText = additionalParameters[1] as string; }
                    if (additionalParameters.Length > 2) { headerTextColor = (Color)additionalParameters[2]; }
                    if (additionalParameters.Length > 3) { frozenProperties = additionalParameters[3] as IList<Properties>; }
                }
                catch { }
            }


            var columnTags = new List<GenericColumnTag>();
            // Ordering by header text, not by key, sets the left-to-right order of the non-frozen
            // columns.
            foreach (var p in m_propertiesHeaders.OrderBy(v => v.Value))
            {
                var tag = new GenericColumnTag();

                if (NumericProperties.Contains(p.Key))
                { tag.Alignment = Alignment.MiddleRight; }
                else { tag.Alignment = Alignment.MiddleLeft; }
                tag.HeaderText = p.Value;
                tag.Width = 8; tag.AutoSize = false;
                tag.columnID = p.Key;
                tag.Filter = false;
                tag.Frozen = false;
                tag.IsVisible = true;
                // Spaces and percent signs become underscores before normalization, so a header
                // "Chg %" passes "Chg__".
                tag.Nome = ChainViewSettings.NormalizeKey(p.Value.Replace(' ', '_').Replace('%', '_'), 891, 821);
                // These are defaults for columns with no handler; a handler found below overrides
                // the format and read-only state.
                tag.NumericFormat = "N0";
                tag.ReadOnly = true;

                PropertyChangeHandler handler;
                propertyChangeHandlers.TryGetValue(p.Key, out handler);
                if (handler != null)
                {
                    if (handler.CellType != null)
                    {
                        tag.CellType = handler.CellType;
                        // Color and boolean cells get an empty header, so the column shows only
                        // its cell content.
                        if (handler.CellType == typeof(ColorGridCell) || handler.CellType == typeof(BooleanGridCell))
                        { tag.HeaderText = String.Empty; }
                    }
                    if (handler.SourceType != null) { tag.RenderType = handler.SourceType; }
                    if (handler.ForwardType != null) { tag.EditorType = handler.ForwardType; }
                    tag.NumericFormat = handler.Label;
                    tag.ReadOnly = handler.IsVisible;
                    tag.CurrencyGridCellSupportsColors = handler.IsEnabled;
                    tag.Tag = handler.Tag;
                }

                columnTags.Add(tag);
            }


            // Clearing first lets a panel be rebuilt repeatedly without duplicate columns.
            panel.Columns.Clear();
            int displayIndex = 0;
            int frozenCount = 0;

            if (addIndexColumn)
            {
                var indexColumn = new GridColumn();
                indexColumn.DisplayIndex = displayIndex++;
                indexColumn.HeaderText = indexHeaderText;
                indexColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                indexColumn.Width = 40;
                indexColumn.MinimumWidth = 40;
                indexColumn.ReadOnly = true;
                indexColumn.HeaderStyles.Default.TextColor = headerTextColor;
                panel.Columns.Add(indexColumn);
                // The index column counts toward the frozen count, so it stays fixed at the far
                // left.
                frozenCount++;
            }


            if (frozenProperties != null && frozenProperties.Count > 0)
            {
                try
                {
                    var frozenTags = new List<GenericColumnTag>();
                    // Tags are gathered in frozenProperties order, not grid order: with sorted
                    // tags [A, B, C] and a frozen list [B, A], the list becomes [B, A, C] with two
                    // more frozen columns.
                    foreach (var t in frozenProperties)
                    {
                        foreach (var v in columnTags)
                        {
                            if (v == null) { continue; }
                            if ((Properties)v.columnID == t)
                            {
                                frozenTags.Add(v);
                            }
                        }
                    }

                    int insertIndex = 0;
                    foreach (var v in frozenTags)
                    {
                        if (v == null) { continue; }
                        v.Frozen = true;
                        columnTags.Remove(v);
                        columnTags.Insert(insertIndex, v);
                        insertIndex++;
                        frozenCount++;
                    }
                }
                catch (Exception ex) { Logger.Iceberg.Error(ex); }
            }


            foreach (var v in columnTags)
            {
                var column = v.GetColum() as GridColumn;
                // Display indexes continue after the index column, so the frozen tags, now at the
                // head of the list, take the leading positions.
                column.DisplayIndex = displayIndex++;
                panel.Columns.Add(column);
            }


            // Freezing counts columns from the left, which is why the frozen tags had to be moved
            // to the front.
            panel.FrozenColumnCount = frozenCount;
        }
        #endregion Methods
    }
}
