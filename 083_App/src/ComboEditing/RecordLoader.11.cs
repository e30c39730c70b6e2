/*
 * Reads security and related rows from a MySQL database into memory and builds the SuperGrid
 * columns used to edit them. LoadBrokers runs four parallel query passes through a shared
 * DatabaseLoader, refills the shared ItemsById dictionary from a reader, and then runs three
 * parallel LoadSecurities passes. LoadProducts turns each result row into a PurchaseOrder and
 * looks up its Info in ItemsById by Feed id, so entries that LoadBrokers put there are what it
 * finds. InitializeGridColumns describes every column as a GenericColumnTag, hands the list to
 * CreateColumns, and then adjusts widths and filtering for the mini form. Both loaders do nothing
 * when ConnectionHolder.Connection is null or not open.
 */
namespace ComboEditing
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Threading.Tasks;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using MySql.Data.MySqlClient;
    using SymbolManager2.Resources.Forms;
    using beeUI;

    internal static partial class RecordLoader
    {

        /// <summary>
        /// Runs all steps synchronously: each Parallel.For returns only after every iteration has
        /// finished, so the dictionary refill never overlaps the first passes and LoadSecurities
        /// starts only after the refill.
        /// </summary>
        public static void LoadBrokers()
        {
            // One loader instance is shared by every parallel iteration below, so its
            // ConnectionString must be set before any loop starts.
            DatabaseLoader loader = new DatabaseLoader();
            // Without an open connection nothing runs and ItemsById keeps whatever it held before.
            if ((ConnectionHolder.Connection != null) && (ConnectionHolder.Connection.State == ConnectionState.Open))
            {
                // The same connection string serves the loader passes and the reader opened
                // further down.
                loader.ConnectionString = ComboItemLookup.ႠႥ(SymbolManagerConnector.Connection.ForcedDBPermissions.None, 180, 'å');
                // The result of this check picks between plain passes and passes that carry one
                // Int32 parameter.
                if (FormWizardCommissioni.Ⴃ(810, 779))
                {
                    // RunScalarQuery is called once with each index 0, 1, 2 and 3, possibly on
                    // different threads.
                    Parallel.For(0, 4, loader.RunScalarQuery);
                }
                else
                {
                    // The runner wraps the same loader, so both paths use the connection string
                    // set above.
                    ParameterizedQueryRunner runner = new ParameterizedQueryRunner {
                        Loader = loader
                    };
                    MySqlParameter parameter = new MySqlParameter(ParameterNames.Ⴗ(6, 376851575, null), MySqlDbType.Int32);
                    parameter.Value = BrokerEditForm.ComputeKey(704, 643);
                    // The single parameter array is shared by all four parallel calls rather than
                    // copied per call.
                    runner.Parameters = new MySqlParameter[] { parameter };
                    Parallel.For(0, 4, runner.RunParameterizedQuery);
                }
                // Cleared before refilling so ids absent from the new result do not survive from
                // an earlier load.
                ItemsById.Clear();
                // MySqlHelper opens its own connection from the string, separate from
                // ConnectionHolder.Connection.
                using (MySqlDataReader reader = MySqlHelper.ExecuteReader(loader.ConnectionString, FormLegend.Ⴃ(6, 9L, null, 539265887)))
                {
                    while (reader.Read())
                    {
                        // A new holder per row means the update delegate passed below refers to
                        // that row's CachedItem and not to another row's.
                        CachedKeySetHolder holder = new CachedKeySetHolder();
                        // Only column 0 of each row is read, as the integer key.
                        int id = reader.GetInt32(0);
                        holder.CachedKeySet = new CachedItem();
                        // A new id is added with the fresh CachedItem; for an id already present,
                        // holder.Resolve supplies the value to store.
                        ItemsById.AddOrUpdate(id, holder.CachedKeySet, holder.Resolve);
                    }
                    // Close is explicit, and the using block disposes the reader as well.
                    reader.Close();
                }
                // LoadSecurities receives indices 0, 1 and 2, and runs only after ItemsById has
                // been refilled.
                Parallel.For(0, 3, loader.LoadSecurities);
            }
        }

        /// <summary>
        /// Returns without touching the panel when either panel or font is null.
        /// </summary>
        public static void InitializeGridColumns(GridPanel panel, Font font, bool MiniForm = false)
        {
            if ((panel != null) && (font != null))
            {
                // List order is column order. OWNER and the hidden *_ID columns are read-only and
                // all others are editable; NAME and ISIN are frozen so they stay in view when
                // scrolling sideways.
                List<beeUI.GenericColumnTag> columns = new List<beeUI.GenericColumnTag> { 
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.NAME,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = true,
                        ReadOnly = false,
                        Frozen = true,
                        MinWidth = 50,
                        HeaderText = Common.ႠႣ()
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.ISIN,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = true,
                        ReadOnly = false,
                        Frozen = true,
                        MinWidth = 50,
                        HeaderText = ParameterNames.Ⴗ(6, 376849934, null)
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.EXPIRY,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = true,
                        ReadOnly = false,
                        EditorType = typeof(GridDateTimePickerEditControl),
                        HeaderText = Common.ႭႤ()
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.POINT_VALUE,
                        Alignment = Alignment.MiddleRight,
                        AutoSize = true,
                        ReadOnly = false,
                        MinWidth = 50,
                        EditorType = typeof(beeGridDoubleInputEditControl),
                        HeaderText = SymbolManager2.Properties.Resources.Ⴍ(2042845618, null, 7)
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.LOT_SIZE,
                        Alignment = Alignment.MiddleRight,
                        AutoSize = true,
                        ReadOnly = false,
                        MinWidth = 50,
                        EditorType = typeof(beeGridDoubleInputEditControl),
                        HeaderText = ColumnMappingWizard.DecodeString(6, null, 1188772429)
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.CATEGORY,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = !MiniForm,
                        ReadOnly = false,
                        EditorType = typeof(GridComboBoxExEditControl),
                        HeaderText = Common.ႰႭ()
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.MARKET,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = !MiniForm,
                        ReadOnly = false,
                        EditorType = typeof(GridComboBoxExEditControl),
                        HeaderText = Common.ႠႥ()
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.SECTOR,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = !MiniForm,
                        ReadOnly = false,
                        EditorType = typeof(GridComboBoxExEditControl),
                        HeaderText = Common.ႼႰ()
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.CURRENCY,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = !MiniForm,
                        ReadOnly = false,
                        EditorType = typeof(GridComboBoxExEditControl),
                        HeaderText = Common.ႷႣ()
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.TICK,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = !MiniForm,
                        ReadOnly = false,
                        EditorType = typeof(GridComboBoxExEditControl),
                        HeaderText = FrmDataLogin.Ⴅ(1857194365, 11, typeof(OptionsPanel), 2)
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.USE_BIDASK,
                        Alignment = Alignment.MiddleCenter,
                        AutoSize = true,
                        ReadOnly = false,
                        HeaderText = FrmDataLogin.Ⴅ(1857194356, 0, typeof(DetailsCell), 4),
                        EditorType = typeof(GridCheckBoxXEditControl),
                        RenderType = typeof(GridCheckBoxXEditControl)
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.OWNER,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = true,
                        ReadOnly = true,
                        HeaderText = SymbolManager2.Properties.Resources.Ⴍ(2042845575, null, 0),
                        IsVisible = FormWizardCommissioni.Ⴃ(0x2b3, 0x28a)
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.CATEGORY_ID,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = true,
                        ReadOnly = true,
                        HeaderText = ParameterNames.Ⴗ(8, 376849947, null),
                        IsVisible = false
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.MARKET_ID,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = true,
                        ReadOnly = true,
                        HeaderText = ParameterNames.Ⴗ(3, 376849951, null),
                        IsVisible = false
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.SECTOR_ID,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = true,
                        ReadOnly = true,
                        HeaderText = ParameterNames.Ⴗ(2, 376849961, null),
                        IsVisible = false
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.CURRENCY_ID,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = true,
                        ReadOnly = true,
                        HeaderText = ParameterNames.Ⴗ(2, 376849972, null),
                        IsVisible = false
                    },
                    new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.TICK_ID,
                        Alignment = Alignment.MiddleLeft,
                        AutoSize = true,
                        ReadOnly = true,
                        HeaderText = ParameterNames.Ⴗ(7, 376850116, null),
                        IsVisible = false
                    }
                };
                // In the mini form DETAILS goes in at index 0, so it becomes the first, frozen
                // column and uses DetailsCell to draw and hold its cells.
                if (MiniForm)
                {
                    columns.Insert(0, new beeUI.GenericColumnTag { 
                        columnID = SecuritiesColumns.DETAILS,
                        Alignment = Alignment.MiddleCenter,
                        AutoSize = true,
                        ReadOnly = true,
                        HeaderText = Common.ႭႥ(),
                        IsVisible = true,
                        Frozen = true,
                        CellType = typeof(DetailsCell),
                        RenderType = typeof(DetailsCell)
                    });
                }
                // CreateColumns builds the grid columns from the tags; the loop below reads each
                // tag back from a column's Tag property.
                beeUI.GenericColumnTag.CreateColumns(panel, columns, font);
                if (MiniForm)
                {
                    // Only the mini form needs this pass; in the full form the lookup columns keep
                    // AutoSize and every column keeps its default filtering.
                    foreach (GridColumn gc in panel.Columns)
                    {
                        var context = gc.Tag as beeUI.GenericColumnTag;
                        // A column whose Tag is not a GenericColumnTag skips the id checks and
                        // falls through to have filtering disabled.
                        if (context is beeUI.GenericColumnTag)
                        {
                            SecuritiesColumns columnID = (SecuritiesColumns) context.columnID;
                            // DETAILS also falls through to the filtering line; every other tagged
                            // column leaves through the continue below.
                            if (columnID != SecuritiesColumns.DETAILS)
                            {
                                // The five lookup columns had AutoSize turned off for the mini
                                // form, so here they get a fixed width instead.
                                switch (columnID)
                                {
                                    case SecuritiesColumns.CATEGORY:
                                    case SecuritiesColumns.MARKET:
                                    case SecuritiesColumns.SECTOR:
                                    case SecuritiesColumns.CURRENCY:
                                    case SecuritiesColumns.TICK:
                                        // The width is the value ComboCellEditor.GetColumnIndex
                                        // returns for this column id.
                                        gc.Width = ComboCellEditor.GetColumnIndex(columnID);
                                        break;
                                }
                                // Skips the filtering line, so tagged columns other than DETAILS
                                // keep their default filtering.
                                continue;
                            }
                        }
                        // Reached only for DETAILS and for columns without a GenericColumnTag.
                        gc.EnableFiltering = Tbool.False;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list when there is no open connection, otherwise one PurchaseOrder per
        /// row in reader order.
        /// </summary>
        public static List<PurchaseOrder> LoadProducts()
        {
            List<PurchaseOrder> products = new List<PurchaseOrder>();
            if ((ConnectionHolder.Connection != null) && (ConnectionHolder.Connection.State == ConnectionState.Open))
            {
                MetroColorGeneratorParameters colorParameters = BrokerEntryForm.GetMetroColorParameters(38, '3');
                // HighlightColor is set before any rows are read: the PanelHelper color when
                // GetColorLuminance returns more than 127, otherwise the color from
                // ResolveStatusColor.
                HighlightColor = (FuturesSymbolEditor.GetColorLuminance(FormMarkets.ႠႰ(ref colorParameters, 'ĩ', 348), 692, 'ʛ') > 127) ? PanelHelper.Ⴄ(56, '~') : SecurityGridPanel.ResolveStatusColor('ί', 'Ϋ');
                // When the check is false, the format string receives the value from
                // BrokerEditForm.ComputeKey; when it is true, a fixed query is used.
                string query = FormWizardCommissioni.Ⴃ(136, 169) ? ComboItemLookup.ႠႭ(1, 1083012981, 6) : string.Format(FormLegend.Ⴃ(8, 2L, null, 539265906), BrokerEditForm.ComputeKey(51, 112));
                BrokerGridPanel.InitializeEntries();
                // Reads through a separate connection built from the connection string rather than
                // through ConnectionHolder.Connection.
                using (MySqlDataReader reader = MySqlHelper.ExecuteReader(ComboItemLookup.ႠႥ(SymbolManagerConnector.Connection.ForcedDBPermissions.None, 434, 'ǣ'), query))
                {
                    while (reader.Read())
                    {
                        // Fields map to fixed ordinals (0 Feed, 1 Name, 4 PointValue, 5 LotSize, 6
                        // to 10 names, 11 UseBidAsk, 12 to 17 ids), so reordering the query's
                        // select list would shift them. None of these columns has a null check;
                        // any nonzero value in column 11 counts as true.
                        PurchaseOrder item = new PurchaseOrder {
                            CatID = reader.GetInt32(13),
                            Category = reader.GetString(6),
                            CurrencyID = reader.GetInt32(16),
                            Currency = reader.GetString(9),
                            Feed = reader.GetInt32(0),
                            LotSize = reader.GetDouble(5),
                            MarketID = reader.GetInt32(14),
                            Market = reader.GetString(7),
                            Name = reader.GetString(1),
                            OwnerID = reader.GetInt32(12),
                            PointValue = reader.GetDouble(4),
                            SectorID = reader.GetInt32(15),
                            Sector = reader.GetString(8),
                            TickID = reader.GetInt32(17),
                            Tick = reader.GetString(10),
                            UseBidAsk = reader.GetInt32(11) != 0
                        };
                        // When column 2 is NULL, iSIN is left at the PurchaseOrder default.
                        if (!reader.IsDBNull(2))
                        {
                            item.iSIN = reader.GetString(2);
                        }
                        // When column 3 is NULL, ExpiryDate stays without a value instead of
                        // holding a date.
                        if (!reader.IsDBNull(3))
                        {
                            item.ExpiryDate = new DateTime?(reader.GetDateTime(3));
                        }
                        // An admin never gets a child row. A non-admin gets one only for rows
                        // owned by someone else: with SymbolManagerID 7, OwnerID 7 gives false and
                        // OwnerID 5 gives true.
                        item.IsChild = !calneVo.UserInfo.Admin && !(item.OwnerID == calneVo.UserInfo.SymbolManagerID);
                        // The lookup is keyed by Feed, so several products with one Feed share the
                        // same Info entry; a Feed missing from ItemsById leaves Info null.
                        if (!ItemsById.TryGetValue(item.Feed, out item.Info))
                        {
                            item.Info = null;
                        }
                        products.Add(item);
                    }
                    reader.Close();
                }
            }
            return products;
        }
    }
}
