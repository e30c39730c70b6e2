/*
 * Builds the column layout of a SuperGrid chain view: a list of column descriptors is declared,
 * captions are recorded, and grid columns are then created from the descriptors. CreateColumns
 * clears the grid, adds a fixed leading column, and then adds one column per descriptor in list
 * order. The result puts call columns left and put columns right of the central Quantity column,
 * with image columns at both ends. The methods share three pieces of state: columnInfo.Captions
 * for tooltips, columnsByKey for lookup by ChainColumn, and columnIndexes for sizing, which
 * INT_AutoSize reuses after CreateColumns has filled it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Controls
{
	public partial class ctlChainPreview : AbstractPartControl
	{
		/// <summary>
		/// Rebuilds every grid column. Display order follows the counter a: 0 for the leading
		/// column, then 1 to 11 in list order, so Caption is 1, Quantity is 6 and Price is 11.
		/// </summary>
		protected virtual void CreateColumns()
		{
            var l = new List<GenericColumnTag>();

            l.Add(new GenericColumnTag
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = ChainColumn.Caption,
                HeaderText = "",
                Nome = "",
                RenderParams = new object[] { columnInfo.Image, DevComponents.DotNetBar.SuperGrid.ImageSizeMode.StretchImage },
                RenderType = typeof(ImageGridCell),
                AutoSize = false,
                Width = 26
            });
            l.Add(new GenericColumnTag { columnID = ChainColumn.CallValue, HeaderText = "", Nome = "", NumericFormat = "" });
            l.Add(new GenericColumnTag { columnID = ChainColumn.CallRate, HeaderText = "", Nome = "", NumericFormat = "" });
            // Both price columns, this one and PutPrice, use PriceGridCell with 5 digits and no
            // neutral state, so the two sides render alike.
            l.Add(new GenericColumnTag { columnID = ChainColumn.CallPrice, HeaderText = "", Nome = "", CellType = typeof(PriceGridCell), PriceGridCellSupportsNeutral = false, PriceGridCellDigits = 5 });
            // The marker columns on each side of Quantity are narrow ColorGridCell columns of
            // width 4.
            l.Add(new GenericColumnTag { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, columnID = ChainColumn.CallMarker, HeaderText = "", Nome = "", Width = 4, CellType = typeof(ColorGridCell) });
            l.Add(new GenericColumnTag { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, columnID = ChainColumn.Quantity, HeaderText = "", Nome = "", MinWidth = 120 });
            l.Add(new GenericColumnTag { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, columnID = ChainColumn.PutMarker, HeaderText = "", Nome = "", Width = 4, CellType = typeof(ColorGridCell) });
            l.Add(new GenericColumnTag { columnID = ChainColumn.PutPrice, HeaderText = "", Nome = "", CellType = typeof(PriceGridCell), PriceGridCellSupportsNeutral = false, PriceGridCellDigits = 5 });
            l.Add(new GenericColumnTag { columnID = ChainColumn.PutRate, HeaderText = "", Nome = "", NumericFormat = "" });
            l.Add(new GenericColumnTag { columnID = ChainColumn.PutValue, HeaderText = "", Nome = "", NumericFormat = "" });
            l.Add(new GenericColumnTag
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = ChainColumn.Price,
                HeaderText = "",
                Nome = "",
                RenderParams = new object[] { columnInfo.Image, DevComponents.DotNetBar.SuperGrid.ImageSizeMode.StretchImage },
                RenderType = typeof(ImageGridCell),
                AutoSize = false,
                Width = 26
            });

            // These captions are in a different order from the columns, but GetColumnTitle looks
            // them up by key, so order matters only if a key repeats. Entries are appended on each
            // call and never cleared here.
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.CallValue, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.CallRate, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.CallPrice, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.CallMarker, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.Quantity, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.PutPrice, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.PutRate, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.PutValue, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.Caption, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.Price, ""));
            columnInfo.Captions.Add(new Tuple<object, string>(ChainColumn.PutMarker, ""));
            int a = 0;

            superGrid.PrimaryGrid.Columns.Clear();

            // The leading column comes from no descriptor: it has no Tag, is read-only, is held at
            // width 40 and has a colored header. It is never added to columnsByKey.
            GridColumn _gridColumn = new GridColumn();
            _gridColumn.DisplayIndex = a++;
            _gridColumn.Name = "";
            _gridColumn.HeaderStyles.Default.Background = new DevComponents.DotNetBar.SuperGrid.Style.Background(Color.FromArgb(255, 223, 127));
            _gridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            _gridColumn.Width = 40;
            _gridColumn.MinimumWidth = 40;
            _gridColumn.ReadOnly = true;
            _gridColumn.Tag = null;
            superGrid.PrimaryGrid.Columns.Add(_gridColumn);
            // Its value in columnIndexes is the grid's current width, while Caption and Price get
            // 30 below. These entries are what AutoSizeColumns receives.
            columnIndexes.Add(_gridColumn, superGrid.PrimaryGrid.Size.Width);

            foreach (var _cRef in l)
            {
                // AutoSize is turned off for every descriptor before CreateColumn runs, including
                // the ones that already set it.
                _cRef.AutoSize = false;
                var key = (ChainColumn)_cRef.columnID;
                GridColumn column = _cRef.CreateColumn();
                if (key == ChainColumn.Caption || key == ChainColumn.Price)
                    columnIndexes.Add(column, 30);
                column.DisplayIndex = a++;
                // The tooltip comes from the captions recorded above, and is an empty string for a
                // key with no caption.
                column.ToolTip = GetColumnTitle(key);
                // This lets other code find a grid column by its ChainColumn key.
                columnsByKey.Add((ChainColumn)_cRef.columnID, column);
                superGrid.PrimaryGrid.Columns.Add(column);
            }

            // Only the leading column is frozen. The loop pins each frozen column's DisplayIndex
            // to its position, here setting column 0 to 0, so frozen columns stay leftmost.
            superGrid.PrimaryGrid.FrozenColumnCount = 1;
            var dk = 0;
            while (dk < superGrid.PrimaryGrid.FrozenColumnCount)
            {
                superGrid.PrimaryGrid.Columns[dk].DisplayIndex = dk;
                dk++;
            }
            // Sizing runs last so it sees every added column and every columnIndexes entry.
            beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, Font, columnIndexes);
        }
		/// <summary>
		/// Scans the captions linearly and returns the text of the first entry whose key matches,
		/// or an empty string if none matches.
		/// </summary>
		private string GetColumnTitle(ChainColumn dVisibleColumnIndex)
		{
            foreach (var item in columnInfo.Captions)
                if (item is Tuple<object, string>)
                    if ((ChainColumn)(item as Tuple<object, string>).Item1 == dVisibleColumnIndex)
                        return (item as Tuple<object, string>).Item2;
            return string.Empty;
        }

		/// <summary>
		/// Repeats only the final sizing step of CreateColumns, using whatever columnIndexes holds
		/// at the time.
		/// </summary>
		protected override void INT_AutoSize()
		{
            beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, Font, columnIndexes);
        }
	}
}
