/*
 * Shows one grid row per distinct asset symbol taken from the enabled cointegration pairs, and
 * lets the user edit that symbol's order settings in place. RefreshPairs builds the rows and tags
 * each one with a tuple of the symbol and its RealMarket.OrdersSymbolSettings object, the same
 * object held in the orderSettings dictionary, so the handlers edit settings by writing through
 * the row tag. EndEdit and CellValueChanged write the smart move fields, and CellClick picks an
 * orders symbol from the symbol's data feed. CellMouseUp opens a price type menu, and the menu's
 * click handler relies on ContextMenuCell having been set by that mouse-up. Choosing the Last
 * price type makes the three smart move cells read-only and shows the checkbox as unchecked.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using zalneBex;
using lorriTix;

namespace SpreadGridViews
{
	internal sealed partial class CointegrationView : UserControl
    {
		/// <summary>
		/// Identifies grid columns through GenericColumnTag.columnID. The member order matches the
		/// column list in InitializeMenus and the value array built for each row in RefreshPairs,
		/// so a new column has to be added in all three places.
		/// </summary>
		private enum ColumnId
		{
			Symbol,
			OrdersSymbol,
			PriceType,
			SmartMoveEnabled,
			SmartMoveTicks,
			SmartMovePeriod,
		}

		/// <summary>
		/// Settings per symbol, keyed by SymbolSelection.ToString(). RefreshPairs sets this to the
		/// caller's dictionary instance, so entries added and edits made here land in that
		/// dictionary. It stays null until the first RefreshPairs call.
		/// </summary>
		private Dictionary<string, RealMarket.OrdersSymbolSettings> orderSettings;
		/// <summary>
		/// Row tag of the price type cell whose menu CellMouseUp last opened; the menu click
		/// handler applies the chosen price type to this symbol.
		/// </summary>
		private Tuple<SymbolSelection, RealMarket.OrdersSymbolSettings> ContextMenuCell;

		public CointegrationView()
		{
			InitializeComponent();
			// Creates the grid columns, which RefreshPairs and the handlers later find by
			// ColumnId.
			InitializeMenus();
			cCointegratedPairs.Font = this.Font;
			cCointegratedPairs.PrimaryGrid.GroupByRow.Visible = false;
			cCointegratedPairs.EndEdit += CCointegratedPairs_EndEdit;
			cCointegratedPairs.CellMouseUp += CCointegratedPairs_CellMouseUp;
			cCointegratedPairs.CellValueChanged += CCointegratedPairs_CellValueChanged;
			cCointegratedPairs.CellClick += CCointegratedPairs_CellClick;
			// Each menu item carries its TradeLimitPrice in Tag. The click handler reads the
			// chosen value back from there, and CellMouseUp compares it with the current type to
			// tick the matching item.
			mTradeLimitPriceLast.Tag = TradeLimitPrice.Last;
			mTradeLimitPriceAsk.Tag = TradeLimitPrice.Ask;
			mTradeLimitPriceBid.Tag = TradeLimitPrice.Bid;
			cmnuTradeLimitPriceAbsolute.Tag = TradeLimitPrice.Absolute;
			cmnuTradeLimitPriceAbsoluteLast.Tag = TradeLimitPrice.UniverseLast;
			cmnuTradeLimitPriceAbsoluteAsk.Tag = TradeLimitPrice.UniverseAsk;
			cmnuTradeLimitPriceAbsoluteBid.Tag = TradeLimitPrice.UniverseBid;
			// All seven items share one click handler, which tells them apart only by Tag.
			mTradeLimitPriceLast.Click += cmnuTradeLimitPriceValueChanged;
			mTradeLimitPriceAsk.Click += cmnuTradeLimitPriceValueChanged;
			mTradeLimitPriceBid.Click += cmnuTradeLimitPriceValueChanged;
			cmnuTradeLimitPriceAbsolute.Click += cmnuTradeLimitPriceValueChanged;
			cmnuTradeLimitPriceAbsoluteLast.Click += cmnuTradeLimitPriceValueChanged;
			cmnuTradeLimitPriceAbsoluteAsk.Click += cmnuTradeLimitPriceValueChanged;
			cmnuTradeLimitPriceAbsoluteBid.Click += cmnuTradeLimitPriceValueChanged;
		}

		private void InitializeMenus()
		{
			List<beeUI.GenericColumnTag> columns = new List<beeUI.GenericColumnTag>
			{
				new beeUI.GenericColumnTag{ columnID = ColumnId.Symbol, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Weight(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true },
				new beeUI.GenericColumnTag{ columnID = ColumnId.OrdersSymbol, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.OrdersSymbol(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true, ReadOnly = true},
				new beeUI.GenericColumnTag{ columnID = ColumnId.PriceType, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.PriceType(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true},
				new beeUI.GenericColumnTag{ columnID = ColumnId.SmartMoveEnabled, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.SmartMoveEnabled(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, AutoSize = true, EditorType = typeof(GridCheckBoxXEditControl), RenderType = typeof(GridCheckBoxXEditControl), ReadOnly = false},
				new beeUI.GenericColumnTag{ columnID = ColumnId.SmartMoveTicks, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.SmartMoveTicks(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, EditorType =typeof(GridIntegerInputEditControl ), ReadOnly = false},
				new beeUI.GenericColumnTag{ columnID = ColumnId.SmartMovePeriod, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.SmartMovePeriod(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, EditorType =typeof(GridIntegerInputEditControl ), ReadOnly = false},
			};
			beeUI.GenericColumnTag.CreateColumns(cCointegratedPairs.PrimaryGrid, columns, this.Font);
		}

		/// <summary>
		/// Rebuilds the grid rows from scratch. The settings dictionary is stored even when
		/// cointegrationPairs is null, and the early returns for a null map or for no symbols leave
		/// the existing rows as they were.
		/// </summary>
		internal void RefreshPairs(ref Dictionary<CointegrationPair, PairSettingsSnapshot> cointegrationPairs, ref Dictionary<string, RealMarket.OrdersSymbolSettings> orderSettings)
		{
			this.orderSettings = orderSettings;
			if (cointegrationPairs == null)
			{
				return;
			}
			HashSet<SymbolSelection> symbols = new HashSet<SymbolSelection>();
			// Only pairs flagged RealMarketEnabled contribute, each supplying its A and B asset
			// symbols. The set keeps a symbol shared by several pairs to a single row, as decided
			// by SymbolSelection's equality.
			foreach (var cp in cointegrationPairs.Where(p => p.Value != null && p.Value.RealMarketEnabled))
			{
				if (cp.Value == null)
				{
					continue;
				}
				if (cp.Value.Pair == null)
				{
					continue;
				}
				var A = cp.Value.Pair.AssetASymbol;
				if (A != null)
				{
					symbols.Add(A as SymbolSelection);
				}
				var B = cp.Value.Pair.AssetBSymbol;
				if (B != null)
				{
					symbols.Add(B as SymbolSelection);
				}
			}
			if (symbols.Count < 1)
			{
				return;
			}
			GridColumn enabledColumn = cCointegratedPairs.GetColumn(ColumnId.SmartMoveEnabled, cCointegratedPairs.PrimaryGrid);
			GridColumn ticksColumn = cCointegratedPairs.GetColumn(ColumnId.SmartMoveTicks, cCointegratedPairs.PrimaryGrid);
			GridColumn periodColumn = cCointegratedPairs.GetColumn(ColumnId.SmartMovePeriod, cCointegratedPairs.PrimaryGrid);
			// BeginDataUpdate is paired with EndDataUpdate in finally, so the grid resumes
			// updating even when a row throws. Such an exception is logged and leaves the rows
			// added so far in place.
			cCointegratedPairs.PrimaryGrid.BeginDataUpdate();
			try
			{
				cCointegratedPairs.PrimaryGrid.Rows.Clear();
				// Rows are sorted by the symbol's string form, which is also the dictionary key.
				foreach (var symbol in symbols.OrderBy(s => s.ToString()))
				{
					if (symbol == null)
					{
						continue;
					}
					orderSettings.TryGetValue(symbol.ToString(), out RealMarket.OrdersSymbolSettings pair);
					// A symbol with no settings, or with a null entry, gets a default object
					// stored under its key. The Remove comes first so that Add does not throw when
					// the key exists with a null value.
					if (pair == null)
					{
						pair = new RealMarket.OrdersSymbolSettings();
						orderSettings.Remove(symbol.ToString());
						orderSettings.Add(symbol.ToString(), pair);
					}
					// Values follow ColumnId order. With no override set, the orders symbol column
					// shows the row symbol itself.
					GridRow row = new GridRow(
						new object[]
						{
							symbol.ToString(),
							pair.OrdersSymbol != null ? GetOrdersSymbol(pair.OrdersSymbol) : GetOrdersSymbol(symbol),
							GetPriceTypeFancyPants(pair.PriceType),
							pair.SmartMoveEnabled,
							pair.SmartMoveTicks,
							pair.SmartMoveInterval,
						});
					// The tag shares the settings object with the dictionary, which is how the
					// handlers below write edits back.
					row.Tag = new Tuple<SymbolSelection, RealMarket.OrdersSymbolSettings>(symbol, pair);
					this.cCointegratedPairs.PrimaryGrid.Rows.Add(row);
					// For the Last price type the smart move cells become read-only and the
					// checkbox cell shows false. Only the cell is set here; the settings object's
					// SmartMoveEnabled is left as stored.
					if (pair.PriceType == TradeLimitPrice.Last)
					{
						if (enabledColumn != null)
						{
							row.Cells[enabledColumn].Value = false;
							row.Cells[enabledColumn].ReadOnly = true;
						}
						if (ticksColumn != null)
						{
							row.Cells[ticksColumn].ReadOnly = true;
						}
						if (periodColumn != null)
						{
							row.Cells[periodColumn].ReadOnly = true;
						}
					}
					else
					{
						if (enabledColumn != null)
						{
							row.Cells[enabledColumn].ReadOnly = false;
						}
						if (ticksColumn != null)
						{
							row.Cells[ticksColumn].ReadOnly = false;
						}
						if (periodColumn != null)
						{
							row.Cells[periodColumn].ReadOnly = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
			finally
			{
				cCointegratedPairs.PrimaryGrid.EndDataUpdate();
			}
		}

        /// <summary>
        /// Formats a symbol as Symbol:DataFeed using each part's string form; for example, a symbol
        /// X on feed F gives X:F. A null symbol gives an empty string.
        /// </summary>
        private static string GetOrdersSymbol(SymbolSelection symbol)
		{
			if (symbol == null)
			{
				return string.Empty;
			}
			else
			{
				return string.Format("{0}:{1}", symbol.Symbol, symbol.DataFeed);
			}
		}

        /// <summary>
        /// Cancel starts as true, so any early return or failed cast rejects the edit. Only a
        /// successful write to the settings object, or a column not handled below, accepts it.
        /// </summary>
        private void CCointegratedPairs_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            e.Cancel = true;
            if (e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
            {
                return;
            }
            if (e.EditControl == null || e.EditControl.EditorValue == null)
            {
                return;
            }
            var Tag = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, RealMarket.OrdersSymbolSettings>;
            if (Tag == null || Tag.Item1 == null || Tag.Item2 == null)
            {
                return;
            }
            var pngSymbol = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (pngSymbol == null)
            {
                return;
            }
            var columnID = (ColumnId)(pngSymbol.columnID);
            switch (columnID)
            {
                case ColumnId.SmartMoveEnabled:
                    try
                    {
                        // Unboxing throws unless the editor value is exactly a bool. The exception
                        // is logged and the edit stays cancelled.
                        var bvalue = (bool)e.EditControl.EditorValue;
                        Tag.Item2.SmartMoveEnabled = bvalue;
                        e.GridCell.Value = bvalue;
                        e.Cancel = false;
                    }
                    catch (Exception cex)
                    {
                        Logger.Overspread.Error(cex);
                    }
                    break;
                case ColumnId.SmartMoveTicks:
                    try
                    {
                        // A boxed value of any numeric type other than int makes this cast throw,
                        // which is logged and leaves the edit cancelled.
                        var value = (int)e.EditControl.EditorValue;
                        Tag.Item2.SmartMoveTicks = value;
                        e.GridCell.Value = value;
                        e.Cancel = false;
                    }
                    catch (Exception cex)
                    {
                        Logger.Overspread.Error(cex);
                    }
                    break;
                case ColumnId.SmartMovePeriod:
                    try
                    {
                        var value = (int)e.EditControl.EditorValue;
                        // The period column is stored in SmartMoveInterval.
                        Tag.Item2.SmartMoveInterval = value;
                        e.GridCell.Value = value;
                        e.Cancel = false;
                    }
                    catch (Exception cex)
                    {
                        Logger.Overspread.Error(cex);
                    }
                    break;
                default:
                    e.Cancel = false;
                    break;
            }
        }

		/// <summary>
		/// Mirrors the checkbox cell's value into SmartMoveEnabled whenever the grid reports a
		/// change, so the settings follow the cell even outside EndEdit. Other columns are ignored,
		/// and a value that is not a bool is logged.
		/// </summary>
		private void CCointegratedPairs_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
			{
				return;
			}
			var Tag = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, RealMarket.OrdersSymbolSettings>;
			if (Tag == null || Tag.Item1 == null || Tag.Item2 == null)
			{
				return;
			}
			if (!(e.GridCell.GridColumn.Tag is GenericColumnTag pngSymbol))
			{
				return;
			}
			var columnID = (ColumnId)(pngSymbol.columnID);
			switch (columnID)
			{
				case ColumnId.SmartMoveEnabled:
					try
					{
						var bvalue = (bool)(e.GridCell.Value);
						Tag.Item2.SmartMoveEnabled = bvalue;
					}
					catch (Exception cex)
					{
						Logger.Overspread.Error(cex);
					}
					break;
			}
		}

		/// <summary>
		/// Left-clicking the read-only orders symbol column picks an orders symbol from the data
		/// feed of the current override, or of the row symbol if there is no override.
		/// </summary>
		private void CCointegratedPairs_CellClick(object sender, GridCellClickEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			if (e.MouseEventArgs.Button != MouseButtons.Left || e.GridCell == null)
			{
				return;
			}
			if (e.GridCell.GridColumn == null)
			{
				return;
			}
			GridRow row = e.GridCell.GridRow;
			if (row == null)
			{
				return;
			}
			var Tag = row.Tag as Tuple<SymbolSelection, RealMarket.OrdersSymbolSettings>;
			if (Tag == null || Tag.Item1 == null || Tag.Item2 == null)
			{
				return;
			}
			if (!(e.GridCell.GridColumn.Tag is GenericColumnTag pngSymbol))
			{
				return;
			}
			if ((ColumnId)pngSymbol.columnID != ColumnId.OrdersSymbol)
			{
				return;
			}
			try
			{
				SymbolSelection symbol = Tag.Item2.OrdersSymbol;
				if (symbol == null)
				{
					symbol = Tag.Item1;
				}
				// A symbol whose DataFeed is not an IDataFeed ends the click without any change.
				var feed = symbol.DataFeed as IDataFeed;
				if (feed == null)
				{
					return;
				}
				// Only the first entry of a List result is used; a null, non-List or empty result
				// changes nothing.
				var vsymbols = feed.SelectSymbols(SymbolSelectionFlags.Default, null, null) as List<SymbolSelection>;
				if (vsymbols != null)
				{
					if (vsymbols.Count >= 1)
					{
						if (vsymbols[0] != null)
						{
							var val = vsymbols[0];
							// Picking the row's own symbol, matched by Identifier, clears the
							// override, so null again means use the row symbol. The cell shows the
							// pick either way.
							if (val.Identifier == Tag.Item1.Identifier)
							{
								Tag.Item2.OrdersSymbol = null;
							}
							else
							{
								Tag.Item2.OrdersSymbol = val;
							}
							e.GridCell.Value = GetOrdersSymbol(val);
						}
					}
				}
			}
			catch (Exception cex)
			{
				Logger.Overspread.Error(cex);
			}
		}

        /// <summary>
        /// A left mouse-up on the price type cell ticks the menu item whose tagged TradeLimitPrice
        /// equals the current type. It then remembers the row in ContextMenuCell and shows the menu
        /// at the cursor.
        /// </summary>
        private void CCointegratedPairs_CellMouseUp(object sender, GridCellMouseEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (e.GridCell == null)
            {
                return;
            }
            if (e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
            {
                return;
            }
            var Tag = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, RealMarket.OrdersSymbolSettings>;
            if (Tag == null || Tag.Item1 == null || Tag.Item2 == null)
            {
                return;
            }
            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag pngSymbol))
            {
                return;
            }
            if ((ColumnId)pngSymbol.columnID != ColumnId.PriceType)
            {
                return;
            }
            foreach (ToolStripMenuItem x in pTradeLimitPrice.Items)
            {
                if (x != null && x.Tag != null)
                {
                    x.Checked = (TradeLimitPrice)(x.Tag) == Tag.Item2.PriceType;
                }
            }
            ContextMenuCell = Tag;
            pTradeLimitPrice.Show(Cursor.Position);
        }

		/// <summary>
		/// Applies a chosen price type to the symbol in ContextMenuCell. It returns early when the
		/// type is unchanged, when RefreshPairs has not yet supplied a dictionary, or when the
		/// symbol has no entry.
		/// </summary>
		private void cmnuTradeLimitPriceValueChanged(object sender, EventArgs e)
		{
            var cMenu = sender as ToolStripMenuItem;
			if (cMenu == null || cMenu.Tag == null)
			{
				return;
			}
			if (orderSettings == null)
			{
				return;
			}
            if (ContextMenuCell == null || ContextMenuCell.Item1 == null || ContextMenuCell.Item2 == null)
            {
                return;
            }
            var priceType = (TradeLimitPrice)cMenu.Tag;
            if (ContextMenuCell.Item2.PriceType == priceType)
            {
                return;
            }
            RealMarket.OrdersSymbolSettings settings;
            // The settings are looked up again by symbol key. RefreshPairs stored this same object
            // in the row tag, so it is the object the other handlers edit.
            if (!orderSettings.TryGetValue(ContextMenuCell.Item1.ToString(), out settings))
            {
                settings = null;
            }
            if (settings == null)
            {
                return;
            }
            settings.PriceType = priceType;
			GridColumn col = cCointegratedPairs.GetColumn(ColumnId.PriceType, cCointegratedPairs.PrimaryGrid);
			if (col == null)
			{
				return;
			}
			// Every row with the same symbol string is updated, repeating the Last lock rules from
			// RefreshPairs.
			foreach (GridRow row in cCointegratedPairs.PrimaryGrid.Rows)
			{
				if (row == null)
				{
					continue;
				}
				var rowTag = row.Tag as Tuple<SymbolSelection, RealMarket.OrdersSymbolSettings>;
				if (rowTag == null)
				{
					continue;
				}
				if (rowTag.Item1.ToString() != ContextMenuCell.Item1.ToString())
				{
					continue;
				}
				row.Cells[col].Value = GetPriceTypeFancyPants(priceType);
				GridColumn enabledColumn = cCointegratedPairs.GetColumn(ColumnId.SmartMoveEnabled, cCointegratedPairs.PrimaryGrid);
				GridColumn ticksColumn = cCointegratedPairs.GetColumn(ColumnId.SmartMoveTicks, cCointegratedPairs.PrimaryGrid);
				GridColumn periodColumn = cCointegratedPairs.GetColumn(ColumnId.SmartMovePeriod, cCointegratedPairs.PrimaryGrid);
				if (priceType == TradeLimitPrice.Last)
				{
					if (enabledColumn != null)
					{
						row.Cells[enabledColumn].Value = false;
						row.Cells[enabledColumn].ReadOnly = true;
					}
					if (ticksColumn != null)
					{
						row.Cells[ticksColumn].ReadOnly = true;
					}
					if (periodColumn != null)
					{
						row.Cells[periodColumn].ReadOnly = true;
					}
				}
				else
				{
					if (enabledColumn != null)
					{
						row.Cells[enabledColumn].ReadOnly = false;
					}
					if (ticksColumn != null)
					{
						row.Cells[ticksColumn].ReadOnly = false;
					}
					if (periodColumn != null)
					{
						row.Cells[periodColumn].ReadOnly = false;
					}
				}
			}
			// This is cleared only on this path; the early returns above leave it set until the
			// next mouse-up replaces it.
			ContextMenuCell = null;
		}
    }
}
