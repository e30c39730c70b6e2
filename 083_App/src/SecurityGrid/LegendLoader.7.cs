/*
 * Loads securities data from a MySQL connection in parallel stages and builds the column set of a
 * securities grid panel. LoadSecurities checks the shared connection and stores a connection
 * string on a LoadContext. It then runs four column-loading passes on that context and four
 * parameterized passes through a BatchRunner bound to it. After that it rebuilds the static
 * SecurityCacheById from the id column of a query and finishes with three security-loading passes.
 * BuildColumns assembles GenericColumnTag descriptions and hands them to
 * GenericColumnTag.CreateColumns; its ignoreAutoSize flag adds a leading button column and gives
 * five lookup columns explicit widths instead of auto-sizing.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using static SymbolManagerConnector.Connection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;

namespace SecurityGrid
{
    static partial class LegendLoader
    {
        /// <summary>
        /// Returns without loading anything, and without signalling the caller, when Connection2 is
        /// null or not open. The stages are strictly sequential: each Parallel.For blocks until all
        /// its iterations finish, so the cache is rebuilt only after the parameterized passes, and
        /// LoadSecurity starts only once every id row has been read.
        /// </summary>
        public static void LoadSecurities()
        {
            var context = new LoadContext();

            // The null test must come before the State test below, which would otherwise throw on
            // a missing connection.
            if (ConnectionHolder.Connection2 == null)
                return;

            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            // The connection string is kept on the context object, which the delegates bound to it
            // in the later stages share.
            context.ConnectionString = AccountSetupForm.GetConnectionString(default(ForcedDBPermissions), 484, 455);

            // Calls context.LoadColumnIndex with 0, 1, 2 and 3, possibly concurrently and in any
            // order, and returns after all four complete.
            Parallel.For(0, 4, new Action<int>(context.LoadColumnIndex));

            // The runner gets the same context instance, so its passes work against the state the
            // previous stage filled.
            var batch = new BatchRunner();
            batch.Loader = context;

            // A single Int32 parameter is created once and placed in one array that all four
            // parameterized iterations share.
            var parameter = new MySqlParameter(LegendForm.DecodeString(174625490, 6, null), MySqlDbType.Int32);
            parameter.Value = CommissionEditor.GetManagerId(246, 156);
            batch.Parameters = new MySqlParameter[] { parameter };

            // Four iterations, indices 0 through 3, run on the runner only after the parameter
            // array is assigned.
            Parallel.For(0, 4, new Action<int>(batch.LoadParameterizedColumns));

            // Emptied before refilling so that ids no longer returned by the query do not survive
            // from an earlier load.
            SecurityCacheById.Clear();

            // The using block disposes the reader even if reading a row throws.
            using (var reader = BrokersForm.ExecuteQuery(context.ConnectionString, PurchaseOrderPanel.ReadTableString(0, 5, typeof(ControlBinder), 1009694539), 'ȶ', 596) as MySqlDataReader)
            {
                while (reader.Read())
                {
                    // A new updater per row keeps each update delegate bound to that row's own
                    // Entry object.
                    var updater = new CacheUpdater();
                    // Column 0 of each row, read as a 32-bit integer, is the cache key.
                    int id = reader.GetInt32(0);

                    updater.Entry = new CachedRows();
                    // For a new id the fresh Entry is stored; because the cache was just cleared,
                    // the Lookup delegate decides the stored value only when the same id appears
                    // in more than one row.
                    SecurityCacheById.AddOrUpdate(id, updater.Entry, new Func<int, CachedRows, CachedRows>(updater.Lookup));
                }

                // Closes the reader explicitly before the using block disposes it.
                reader.Close();
            }

            // Runs three security-loading passes, indices 0 through 2, against the context once
            // the cache holds an entry for every id read.
            Parallel.For(0, 3, new Action<int>(context.LoadSecurity));
        }

        /// <summary>
        /// Does nothing when the panel or font is null. With ignoreAutoSize false the list holds 17
        /// columns; with it true a DETAILS column is inserted first, giving 18, and the five lookup
        /// columns switch from auto-size to explicit widths set after creation.
        /// </summary>
        public static void BuildColumns(GridPanel gp, Font font, bool ignoreAutoSize = false)
        {
            if (gp == null)
                return;

            if (font == null)
                return;

            // NAME and ISIN are frozen; the five lookup columns take AutoSize from
            // !ignoreAutoSize; OWNER and the five *_ID columns are read-only and hidden.
            var deas = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    // Every header text comes from a resource or decoder call rather than a
                    // literal.
                    columnID = SecuritiesColumns.NAME,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    Frozen = true,
                    MinWidth = 50,
                    HeaderText = SymbolManager2.Resources.Forms.Common.ႤႷႠ()
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.ISIN,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    Frozen = true,
                    MinWidth = 50,
                    HeaderText = FormSectors.Ⴗ(0, null, typeof(CachedRows), 1750126169)
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.EXPIRY,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridDateTimePickerEditControl),
                    HeaderText = SymbolManager2.Resources.Forms.Common.ႼႥ()
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.POINT_VALUE,
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    ReadOnly = false,
                    MinWidth = 50,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    HeaderText = FormSectors.Ⴗ(5, null, typeof(SymbolSelectionForm), 1750126165)
                }, 

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.LOT_SIZE,
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    ReadOnly = false,
                    MinWidth = 50,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    HeaderText = LegendForm.DecodeString(174621467, 5, null)
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.CATEGORY,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = !ignoreAutoSize,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = SymbolManager2.Resources.Forms.Common.ႳႤ()
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.MARKET,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = !ignoreAutoSize,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = SymbolManager2.Resources.Forms.Common.ႤႷႭ()
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.SECTOR,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = !ignoreAutoSize,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = SymbolManager2.Resources.Forms.Common.ႤႤႳ()
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.CURRENCY,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = !ignoreAutoSize,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = SymbolManager2.Resources.Forms.Common.ႰႳ()
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.TICK,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = !ignoreAutoSize,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = LegendForm.DecodeString(174621474, 3, null)
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.USE_BIDASK,
                    Alignment = Alignment.MiddleCenter,
                    AutoSize = true,
                    ReadOnly = false,
                    HeaderText = LegendForm.DecodeStringAlt(10L, 26, 8, 1476786045),
                    EditorType = typeof(GridCheckBoxXEditControl),
                    RenderType = typeof(GridCheckBoxXEditControl)
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.OWNER,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = LegendForm.DecodeString(174621484, 4, null),
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.CATEGORY_ID,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = BrokersForm.DecodeLookupString(1, 510000175, null),
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.MARKET_ID,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = PurchaseOrderPanel.ReadTableString(3, 5, typeof(OnSaveClick.MarketColumnMarker), 1009694568),
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.SECTOR_ID,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = BrokersForm.DecodeLookupString(4, 510000167, null),
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.CURRENCY_ID,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = PurchaseOrderPanel.ReadTableString(5, 3, typeof(DetailRecord), 1009694581),
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.TICK_ID,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = BrokersForm.DecodeLookupString(8, 510000158, null),
                    IsVisible = false
                }
            };

            // DETAILS goes to index 0 of the list only in this mode; it is frozen, read-only, and
            // uses GridButtonEditor for both cell and rendering.
            if (ignoreAutoSize)
            {
                deas.Insert(0, new GenericColumnTag
                {
                    columnID = SecuritiesColumns.DETAILS,
                    Alignment = Alignment.MiddleCenter,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = SymbolManager2.Resources.Forms.Common.ႼႤ(),
                    IsVisible = true,
                    Frozen = true,
                    CellType = typeof(GridButtonEditor),
                    RenderType = typeof(GridButtonEditor)
                });
            }

            // Columns are created only after the optional insertion, so the DETAILS tag is
            // included in the list passed to CreateColumns.
            GenericColumnTag.CreateColumns(gp, deas, font);

            if (ignoreAutoSize)
            {
                // Walks the columns after creation; any column that is null or whose Tag is not a
                // GenericColumnTag is left unchanged.
                foreach (GridColumn gc in gp.Columns)
                {
                    if (gc != null && gc.Tag is GenericColumnTag gtag)
                    {
                        // The tag stores the id in a form that needs casting back to
                        // SecuritiesColumns for the switch.
                        var columnId = (SecuritiesColumns)gtag.columnID;

                        switch (columnId)
                        {
                            case SecuritiesColumns.DETAILS:
                                // DETAILS width is set through ColumnWidthHelper rather than
                                // assigned directly.
                                ColumnWidthHelper.ႭႣ(gc, Tbool.False, '§', 174);
                                break;

                            // These five had auto-size turned off in this mode, so each gets an
                            // explicit width from ComboCellEditor.GetColumnIndex for its id; every
                            // other column keeps the width CreateColumns gave it.
                            case SecuritiesColumns.CATEGORY:
                            case SecuritiesColumns.MARKET:
                            case SecuritiesColumns.SECTOR:
                            case SecuritiesColumns.CURRENCY:
                            case SecuritiesColumns.TICK:
                                gc.Width = ComboCellEditor.GetColumnIndex(columnId);
                                break;
                        }
                    }
                }
            }
        }
    }
}
