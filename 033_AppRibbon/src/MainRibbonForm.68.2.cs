/*
 * Handles closing of docked document tabs, applies shared settings to every docking bar, reads a
 * watchlist's dock caption, creates objects from type names and closes all main ribbon windows but
 * the first. When a tab closes, its item is removed from the bar holding it, a bar left empty is
 * removed unless it is the document bar, and the hosted panel and the item are disposed. The
 * item's entry in dockIndexes is dropped, and the active-container handler runs on every path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using dalmeRel;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	/// <summary>
	/// Ribbon Form
	/// </summary>
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		#region Menu docuementi aperti
		/// <summary>
		/// Gestita rimozione documenti aperti
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDockTabClosing2( object sender, DockTabClosingEventArgs e )
		{
			Bar barToRemove = null ;

			int index = 0 ;

			try
			{
				if ( e == null ||
					 e.DockContainerItem == null )
					return ;

				foreach ( Bar bar in ribbonControl.BarManager.Bars )
				{
					if ( bar == null ||
						 bar.Items == null ||
						 !bar.Items.Contains( e.DockContainerItem ) )
						continue ;

					index = bar.Items.IndexOf( e.DockContainerItem ) ;

					// If the closed tab is the last one, the previous tab is selected instead.
					// With three tabs, closing index 2 selects index 1. Closing the only tab gives
					// -1, which skips the selection below.
					if ( index == bar.Items.Count - 1 )
						index-- ;

					bar.Items.Remove( e.DockContainerItem ) ;

					// The bar is only marked here and removed after the loop, so the Bars
					// collection is not changed while it is being enumerated. The document bar is
					// kept even when empty.
					if ( bar.Items.Count == 0 &&
						 bar != ribbonControl.DocumentBar )
					{
						barToRemove = bar ;

						break ;
					}

					if ( index >= 0 )
						bar.SelectedDockTab = index ;

					break ;
				}

				if ( barToRemove != null )

					ribbonControl.BarManager.RemoveBar( barToRemove ) ;

				// The hosted panel is disposed and detached before the container item itself is
				// disposed.
				var panel = e.DockContainerItem.Control as PanelDockContainer ;

				if ( panel != null )

					panel.Dispose( ) ;

				e.DockContainerItem.Control = null ;

				// TryRemove does nothing if the item has no entry.
				dockIndexes.TryRemove( e.DockContainerItem, out _ ) ;

				e.DockContainerItem.Dispose( ) ;

				ControlHost.UpdateLayout( ) ;
			}
			finally
			{
				// This also runs after the early return for a missing argument, so
				// active-container handling always follows a close attempt.
				OnActiveDockContainerChanged( this , null ) ;
			}
		}

		/// <summary>
		/// Applica le impostazioni comuni a tutte le barre di docking
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ConfigureBars ( object sender , EventArgs e )
		{
			foreach ( Bar bar in ribbonControl.BarManager.Bars )
			{
				if ( bar == null )
					continue ;

				// All three image sizes below share the ribbon's single image list.
				bar.AlwaysDisplayDockTab = true ;

				bar.CanCustomize = false ;

				bar.CanHide = true ;

				bar.CanAutoHide = false ;

				bar.CloseSingleTab = true ;

				bar.AutoSyncBarCaption = true ;

				bar.DockTabAlignment = eTabStripAlignment.Left ;

				bar.Stretch = true ;

				bar.DoubleClickBehavior = eDoubleClickBarBehavior.Always ;

				bar.FadeEffect = false ;

				bar.LayoutType = eLayoutType.DockContainer ;

				bar.AutoHideTabTextAlwaysVisible = true ;

				bar.Style = eDotNetBarStyle.OfficeMobile2014 ;

				bar.TabNavigation = true ;

				bar.TabStop = false ;

				bar.Images = ribbonControl.Images ;

				bar.ImagesLarge = ribbonControl.Images ;

				bar.ImagesMedium = ribbonControl.Images ;

				bar.WrapItemsDock = true ;
			}
		}
		#endregion

		#region Ribbon Settings

		/// <summary>
		/// Restituisce il testo della finestra container del singolo elemento nella barra
		/// </summary>
		/// <returns></returns>
		public string GetWatchlistTitle( ctlWatchlist watchlist )
		{
			if ( watchlist == null )
				return string.Empty ;

			var item = FindDockItem( watchlist ) ;

			// Returns the caption only when the found item is a DockContainerItem; any other
			// result gives an empty string.
			return item is DockContainerItem ? ((DockContainerItem)item).Text : string.Empty ;
		}

		/// <summary>
		/// Restituisce un'istanza della finestra da nome stringa
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private static object CreateInstanceFromName( string name )
		{
			// Type.GetType with an unqualified name does not search every assembly, so the loop
			// tries each loaded assembly in turn. The first match is instantiated with its
			// parameterless constructor. Null is returned if no assembly defines the name.
			var type = Type.GetType( name ) ;

			if ( type != null )
				return Activator.CreateInstance( type ) ;

			var assemblies = AppDomain.CurrentDomain.GetAssemblies( ) ;

			for ( var i = 0 ; i < assemblies.Length ; i++ )
			{
				type = assemblies [ i ].GetType( name ) ;

				if ( type != null )
					return Activator.CreateInstance( type ) ;
			}

			return null ;
		}
		#endregion

		#region userfunctions esterne
		/// <summary>
		/// Chiude in forzato tutte le form aperte
		/// </summary>
		private static void CloseAllWindows( )
		{
			// The loop works on a snapshot of the keys, so it is not affected by changes to
			// InstanceCounts while windows close.
			var windows = new List<MainRibbonForm>( InstanceCounts.Keys ) ;

			if ( windows.Count < 1 )
				return ;

			var first = windows [ 0 ] ;

			foreach ( var window in windows )
			{
				if ( window == null )
					continue ;

				// Each window is flagged and refreshed; every window except the first is then
				// closed.
				window.isLoaded3 = true ;

				window.RefreshDockItems( ) ;

				if ( window == first )
					continue ;

				window.Close( ) ;
			}

			// The surviving first window has its flag cleared, its dock container shown and its
			// title reset.
			first.isLoaded3 = false ;

			first.ShowDockContainer( ) ;

			first.Text = frmMain.GetTitle( ) ;

			beeSettings.brameDor.PaperTradingOnly = false ;
		}
		#endregion

		#region Log errori
		private static void WriteDebugMessage( string message )
		{
			RibbonStockScanner.GetLogger( ).Debug( message ) ;
		}

		#endregion
	}
}
