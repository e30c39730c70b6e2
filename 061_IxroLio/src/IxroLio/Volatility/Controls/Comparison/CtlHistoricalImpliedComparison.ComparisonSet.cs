/*
 * Saves, loads and checks the comparison set held in dataSource, a SnapshotCache whose entries
 * each carry a symbol selection with a data feed name. SaveToFile asks the user for a path and
 * writes the set there. GetWorkspaceData turns the set into bytes, and SetWorkspaceData rebuilds a
 * set from bytes and passes it to BindFeedSet, which replaces dataSource and fills the grid.
 * ValidateFeeds asks DataFeed.DataManager whether a set's feeds are connected and reports any that
 * are not, while BrowseForFolder opens a file dialog in the comparison folder.
 */
#region

using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VolatilityCharts;

#endregion


namespace IxroLio.Volatility.Controls.Comparison
{
	public partial class CtlHistoricalImpliedComparison : UserControl
	{
		#region === Comparison Set ===
		/// <summary>
		/// Saves the current comparison set to a file chosen by the user.
		/// </summary>
		public void SaveToFile()
		{
			// With no bound set there is nothing to save, so it returns without any message.
			if ( this.dataSource == null )
				return;

			string fName  = Resources.ctlImpliedRealTime.BuildText( 289761621, 1, 8 );
			string folder = Global.hvivCompareFolder;
			FrmTriggerLevels.CreateDirectoryInfo<string>( folder, 532, 604 );

			// The dialog's suggested name is taken from the FilePath of the current set.
			string target = Resources.ctlImpliedVolatilityStandard.ShowSaveDialog<string, string, string>( fName, folder, Resources.CtlHistoricalImpliedComparison.GetFileNameOf<string>( this.dataSource.FilePath, '#', 46 ), 709, 746 ) as string;
			if ( VolatilityViewSettings.IsTextEmpty<string>( target, '\u01FC', 502 ) )
				return;

			Exception ex;
			if ( !this.dataSource.SaveToFile( target, out ex ) )
			{
				// If SaveToFile gives no exception, a localized fallback text is used as the
				// message instead.
				var message = ex?.Message ?? Resources.CtlHistoricalImpliedComparison.LocalizedText30( );
				beeDialogs.ShowTaskError( Resources.CtlHistoricalImpliedComparison.LocalizedText17( ), string.Format( Resources.CtlHistoricalImpliedComparison.LocalizedText16( ), message ), true, null );
			}
		}
		private static string BrowseForFolder( )
		{
			string title  = Resources.ctlImpliedRealTime.BuildText( 289761616, 4, 5 );
			string folder = Global.hvivCompareFolder;
			FrmTriggerLevels.CreateDirectoryInfo<string>( folder, 374, 318 );

			return beeUI.Globals.OpenDialog( title, folder, Resources.CtlHistoricalImpliedComparison.DecodeString( null, 1, 1604673242 ) );
		}
		/// <summary>
		/// Returns false and shows a dialog for a null set, using outError's message when one is
		/// given. Returns false with no dialog when CacheEntries is null.
		/// </summary>
		private static bool ValidateFeeds( SnapshotCache _comparisionset_, Exception outError )
		{
			if ( _comparisionset_ == null )
			{
				var message = outError?.Message ?? Resources.CtlHistoricalImpliedComparison.LocalizedText30( );
				Properties.Resources.ShowErrorDialog<string, string, IWin32Window>( Resources.CtlHistoricalImpliedComparison.LocalizedText10( ), ChartPartControl.FormatMessage<object, string>( Resources.CtlHistoricalImpliedComparison.LocalizedText09( ), message, 'Z', 109 ), true, null, 76, 'x' );
				return false;
			}

			if ( _comparisionset_.CacheEntries == null )
				return false;

			// The HashSet drops duplicate feed names, so each feed is checked and listed once.
			// Entries with no selection or an empty feed are skipped.
			var datafeeds = new HashSet<string>();
			{
				foreach ( var entry in _comparisionset_.CacheEntries )
				{
					var feed = entry.Value?.GetSymbolSelection( )?.DataFeed;
					if ( !VolatilityViewSettings.IsTextEmpty<string>( feed, '\u02E1', 747 ) )
						datafeeds.Add( feed );
				}
			}

			if ( !DataFeed.DataManager.CheckAllDataFeedsConnected( datafeeds ) )
			{
				var list = datafeeds.ToList( );
				{
					// The names are sorted so the error lists the feeds in a fixed order.
					list.Sort( );
				}

				string message = string.Format( Resources.CtlHistoricalImpliedComparison.LocalizedText31( ), string.Join( Resources.CtlHistoricalImpliedComparison.DecodeString( null, 4, 1604672779 ), list ), VolatilityViewSettings.GetConnectedFeeds( 599, 582 ) );
				beeDialogs.ShowTaskError( Resources.CtlHistoricalImpliedComparison.LocalizedText32( ), message, true, null );

				return false;
			}

			return true;
		}
		private void BindFeedSet( SnapshotCache _comparisionset_ )
		{
			// A null set is ignored and the current binding stays in place.
			if ( _comparisionset_ == null )
				return;

			// The old symbols are cleared before dataSource is replaced, so rows from the previous
			// set do not mix with the new one.
			this.ClearSymbolStore( );
			this.dataSource = _comparisionset_;
			{
				CtlPriceLevelsView.UpdateGridData<GridPanel>( this.superGrid.PrimaryGrid, 675, 672 );
			}

			bool hasManualFeed = false;
			// Rows are added in key order. An entry whose feed matches the looked-up string gets
			// no row; it only sets hasManualFeed, which later shows statusLabel and ImageBox.
			foreach ( var entry in _comparisionset_.CacheEntries.OrderBy( item => item.Key ) )
			{
				DataFeed.SymbolSelection selection = entry.Value?.GetSymbolSelection( );
				if ( selection == null )
					continue;

				if ( ImpliedVolatilityChart2.CompareStringValues<string, string>( selection.DataFeed, StringTable.LookupString( 5L, 2, 1668618341, null ), 491, '\u01AF' ) )
				{
					hasManualFeed = true;
					continue;
				}

				var item = new GridRow( this.GetRowValues( entry.Value ) );
				// The Tag keeps the entry for later row lookups. The three listeners send the
				// entry's state, message and log events to this control's handlers.
				item.Tag = entry.Value;

				this.superGrid.PrimaryGrid.Rows.Add( item );
				entry.Value.AddStateListener( new EventHandler( this.OnItemUpdated ) );
				entry.Value.AddMessageListener( new EventHandler<string>( this.OnSymbolRenamed ) );
				entry.Value.AddLogListener( new EventHandler<string>( this.OnSymbolChanged ) );
			}

			CtlPriceLevelsView.UpdateGridData<GridPanel>( this.superGrid.PrimaryGrid, 925, 921 );

			this.view.Status = RunStatus.OK;
			SerializationExtensions.WriteVolatileFlag( ref this.view.IsRunning, false, 'Z', 103 );
			this.view.PanelHost.Visible = false;
			this.uiTimer.Enabled        = false;
			this.statusLabel.Visible    = hasManualFeed;
			this.view.ImageBox.Visible  = hasManualFeed;

			this.RefreshChart( );
			// PostMessage queues the message, so the view handles it after this method returns.
			UIExtensions.PostMessage( this.view.Handle, 1029u, IntPtr.Zero, IntPtr.Zero );
		}
		/// <summary>
		/// Returns the current state of a Workspace as a binary object.
		/// </summary>
		/// <param name="datafeeds">A hash table of unique datafeed short names to be used by the caller to determine
		/// the datafeeds dependencies of the workspace, before retrieving its data.</param>
		/// <returns></returns>
		public List<byte> GetWorkspaceData( HashSet<string> datafeeds )
		{
			// Returns null, not an empty list, when no set is bound.
			if ( this.dataSource == null )
				return null;

			// When datafeeds is null, only the bytes are returned. Otherwise the non-empty feed
			// names are added to the caller's set, alongside any names it already holds.
			if ( datafeeds != null )
				foreach ( var entry in this.dataSource.CacheEntries )
				{
					var feed = entry.Value?.GetSymbolSelection( )?.DataFeed;
					if ( !VolatilityViewSettings.IsTextEmpty<string>( feed, '\u02C4', 718 ) )
						datafeeds.Add( feed );
				}

			return this.dataSource.ToByteList( );
		}

		public void SetWorkspaceData( List<byte> binaryData )
		{
			// The "as" cast means data that does not give a SnapshotCache is ignored. A null
			// CacheEntries is rejected too, because BindFeedSet loops over it without a null
			// check.
			var ws = SnapshotCache.FromByteList( binaryData ) as SnapshotCache;
			if ( ws == null )
				return;

			var eachItem = ws.CacheEntries;
			if ( eachItem == null )
				return;

			this.BindFeedSet( ws );
		}
		#endregion
	}
}
