/*
 * Handles user actions on a grid of chart source assets: right-click menus, adding assets through
 * a dialog or a data-feed symbol picker, editing the selected row's asset, removing selected rows,
 * and saving the built selection to a file. Each row keeps its asset element in its Tag, which the
 * edit handler reads and replaces, while AddAssetRow and BuildChartSelection create rows and
 * gather them back. Bulk grid changes are wrapped in BeginDataUpdate and EndDataUpdate.
 */
#region Imported Namespaces

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

#endregion
namespace App.Charting
{
	internal sealed partial class ChartSourceAssetsSettingsPanel: IChartSourceAssetsSettingsControl
	{
		/// <summary>
		/// Acts only on right clicks over a cell that has both a row and a column; any other click
		/// returns early.
		/// </summary>
		void OnGridCellMouseDown( object sender, GridCellMouseEventArgs e )
		{
			if( e == null )
				return;
			if( e.Button != MouseButtons.Right )
				return;
			if( e.GridCell == null )
				return;
			if( e.GridCell.GridRow == null )
				return;
			if( e.GridCell.GridColumn == null )
				return;

			// The two column checks are independent, so a status cell opens the header menu and an
			// amount cell opens the row menu.
			if( e.GridCell.GridColumn == columnStatus )
				headerContextMenu.Show( Cursor.Position );

			if( e.GridCell.GridColumn == amountColumn )
			{
				// The clicked amount is kept in a field so the row menu's handlers can use that
				// cell's value after the menu closes.
				amount = e.GridCell.Value.ConvertToDouble( );
				rowContextMenu.Show( Cursor.Position );
			}
		}

		void OnAddAssetClick( object sender, EventArgs e )
		{
			using( MultiLegOrderForm form = new MultiLegOrderForm( ) )
			{
				var result = form.ShowDialog( );
				if( result != DialogResult.OK )
					return;

				ChartSourceAssetElement asset = form.GetSelectedAsset( ) as ChartSourceAssetElement;
				AddAssetRow( asset );
			}
		}

		void OnSelectSymbolsClick( object sender, EventArgs e )
		{
			// The string names the caller to the data manager; anything that is not an IDataFeed
			// ends the handler.
			Object dataFeed = DataManager.SelectDataFeed( nameof( ChartSourceAssetsSettingsPanel ) + ".OnSelectSymbolsClick" );
			if( dataFeed is IDataFeed == false )
				return;

			Object sel = ((IDataFeed)dataFeed).SelectSymbols( SymbolSelectionFlags.MultiSelect, null, null );

			// Only a non-empty List of SymbolSelection goes on; any other result or an empty list
			// adds nothing.
			if( sel is List<SymbolSelection> == false )
				return;

			if( ( sel as List<SymbolSelection>).Count < 1 )
				return;

			assetGrid.PrimaryGrid.BeginDataUpdate( );
			foreach( SymbolSelection symbol in sel as List<SymbolSelection> )
			{
				if( symbol is SymbolSelection == false )
					continue;

				// Each picked symbol becomes an asset with no orders symbol and zero from and to
				// times.
				ChartSourceAssetElement assetGroup =
					new ChartSourceAssetElement
					{
						DataSymbol = ( SymbolSelection )symbol,
						OrdersSymbol = null,
						FromTime = TimeSpan.Zero,
						ToTime = TimeSpan.Zero
					};

				AddAssetRow( assetGroup );
			}
			assetGrid.PrimaryGrid.EndDataUpdate( );
		}

		void RebuildGridRows( object sender, EventArgs e )
		{
			// Selected rows are gathered first and removed afterwards, so removal doesn't run
			// while the selection is being enumerated.
			List<GridRow> assets = new List<GridRow>( );
			foreach( Object item in assetGrid.PrimaryGrid.GetSelectedRows( ) )
			{
				GridRow row = item as GridRow;
				if( row == null )
					continue;
				assets.Add( row );
			}

			assetGrid.PrimaryGrid.BeginDataUpdate( );
			foreach( GridRow row in assets )
				assetGrid.PrimaryGrid.Rows.Remove( row );
			assetGrid.PrimaryGrid.EndDataUpdate( );
		}

		void OnEditAssetClick( object sender, EventArgs e )
		{
			GridRow selectedRow = null;
			// Only the first selected GridRow is edited, even when several rows are selected.
			foreach( Object item in assetGrid.PrimaryGrid.GetSelectedRows( ) )
			{
				GridRow row = item as GridRow;
				if( row == null )
					continue;

				selectedRow = row;
				break;
			}
			if( selectedRow == null )
				return;
			ChartSourceAssetElement asset = selectedRow.Tag as ChartSourceAssetElement;
			if( asset == null )
				return;

			using( MultiLegOrderForm form = new MultiLegOrderForm( ) )
			{
				// The dialog opens prefilled with the row's current asset.
				form.ApplySelection( asset.DataSymbol, asset.OrdersSymbol, asset.FromTime, asset.ToTime );
				DialogResult result = form.ShowDialog ( );
				if( result != DialogResult.OK )
					return;
				ChartSourceAssetElement newAsset = form.GetSelectedAsset( ) as ChartSourceAssetElement;
				if( newAsset == null )
					return;
				if( newAsset.DataSymbol == null )
					return;

				// Replacing the Tag lets later edits and BuildChartSelection see the new asset,
				// and the cells below show its values.
				selectedRow.Tag = newAsset;
				selectedRow.Cells[splitAmountEditor.AmountColumn].Value = newAsset.DataSymbol.Name;
				selectedRow.Cells[columnName].Value = newAsset.DataSymbol.DataFeed;
				selectedRow.Cells[columnType].Value = newAsset.OrdersSymbol != null ? newAsset.OrdersSymbol.Symbol : String.Empty;
				// For example, an orders symbol on the same feed as the data symbol leaves this
				// cell empty; a different feed shows the orders feed.
				selectedRow.Cells[columnExpiry].Value =
					newAsset.OrdersSymbol != null && newAsset.OrdersSymbol.DataFeed != newAsset.DataSymbol.DataFeed ?
						newAsset.OrdersSymbol.DataFeed : String.Empty;
				selectedRow.InvalidateRender( );
			}
		}

		void OnSaveAssetsToFile( object sender, EventArgs a )
		{
			var chart = BuildChartSelection( );
			var multi = chart as MultipleAssetsChartSelection;
			if( multi == null )
				return;

			// CreateDirectory leaves an existing folder as it is, so this folder under Documents
			// is there before the dialog opens.
			String folder = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments ), "ChartAssets" );
			Directory.CreateDirectory( folder );

			String fileName = String.Empty;
			// A non-empty note becomes the suggested file name; otherwise the dialog gets an empty
			// name.
			if( String.IsNullOrEmpty( splitAmountEditor.NoteTextBox.Text ) == false )
				fileName = Path.Combine( folder, String.Format( "{0}", splitAmountEditor.NoteTextBox.Text ) );

			var saveFile = beeUI.Globals.SaveDialog( "ChartSourceAssets", folder, fileName );
			if( String.IsNullOrEmpty( saveFile as String ) )
				return;

			multi.SaveToFile( saveFile as String );
			// After saving, the note box shows the saved selection's name.
			splitAmountEditor.NoteTextBox.Text = multi.Name;
		}
	}
}
