/*
 * Lets the user edit a cointegration monitor's pair and order-symbol settings in a tabbed dialog,
 * and writes them back to the monitor only on confirmation. The constructor builds one
 * StrategySnapshot per pair in the shared panels.PairStates dictionary and fills BacktestResult
 * with new OrdersSymbolSettings populated from the monitor's settings. Switching tabs passes these
 * collections by reference to the results panel or the layout. The confirm handler checks them,
 * may show a warning dialog, resubscribes data feeds and pushes the settings into the monitor
 * before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using lorriTix;
using lorriTix.Properties;
using lorriTix.RealMarket;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using calneVo;


namespace App.Charting
{
	sealed partial class CointegrationMonitorForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Only GRID and SPREAD change tab visibility in ApplyState. The later members take the
		/// implicit values 2 through 6.
		/// </summary>
		internal enum MonitorState{
						
			GRID = 0,
			SPREAD = 1,
			// Named by the monitor's settings call (ctlCointegrationMonitor.PairEvents.cs), StrategySnapshot and AssetGridPanel.
			Simulated,
			RealMarket,
			Alerts,
			Correlation,
			Cointegration
		}

		/// <summary>
		/// The PairStates dictionary in this bundle is shared by reference with setPanel1 and
		/// panels.Layout, so their edits land in the same snapshots that the confirm handler
		/// applies.
		/// </summary>
		private SpreadChartView2.PanelBundle panels = new SpreadChartView2.PanelBundle();
		/// <summary>
		/// Defaults to SPREAD and is handed to every snapshot's ApplySettings on confirm.
		/// </summary>
		private MonitorState MonitorView = MonitorState.SPREAD;
		/// <summary>
		/// May be null. The form then opens with empty collections, and the confirm handler returns
		/// without closing.
		/// </summary>
		private readonly ctlCointegrationMonitor cr;
		/// <summary>
		/// Working settings keyed by name. The monitor's SymbolSettings are reconciled against it
		/// on confirm.
		/// </summary>
		private Dictionary<string, OrdersSymbolSettings> BacktestResult = new Dictionary<string, OrdersSymbolSettings>();
		private IContainer components;

		public CointegrationMonitorForm( ctlCointegrationMonitor c )
		{
			Dictionary<CointegrationPair, StrategySnapshot> dct = new Dictionary<CointegrationPair, StrategySnapshot>();
			panels.PairStates = dct;

			InitializeComponent();

			string str = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Icons", "Icon.ico" );
			if( File.Exists( str ) )
				this.Icon = new Icon( str );

			cr = c;

			if( c != null )
			{
				if( cr.Pairs != null )
				{
					for( int i = 0; i < cr.Pairs.Count; i++ )
					{
						CointegrationPair pair = cr.Pairs[ i ];
						if( pair != null )
						{
							// Dictionary.Add throws if two list entries are equal as keys; null
							// entries are skipped.
							StrategySnapshot snapshot = new StrategySnapshot( ref pair );
							panels.PairStates.Add( pair, snapshot );
						}
					}
				}

				if( c.SymbolSettings != null )
				{
					foreach( KeyValuePair<string, OrdersSymbolSettings> keyValuePair in c.SymbolSettings )
					{
						// Each value is a new instance filled through CopyFrom rather than the
						// monitor's own object.
						OrdersSymbolSettings ordersSymbolSettings = new OrdersSymbolSettings();
						ordersSymbolSettings.CopyFrom( keyValuePair.Value );
						BacktestResult.Add( keyValuePair.Key, ordersSymbolSettings );
					}
				}
			}

			SuperTabLinearGradientColorTable StyleColorTable = MonitorTabs.TabStripColor.Background;
			StyleColorTable.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
			SuperTabControlBoxStateColorTable ControlBoxColorTable = MonitorTabs.TabStripColor.ControlBoxDefault;
			// A canvas luminance above 127 counts as light, so the control-box glyph is drawn
			// black; otherwise it is white.
			ControlBoxColorTable.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

			MonitorTabs.SelectedTabIndex = 0;
			// The handler is called directly so the first tab's content is loaded during
			// construction.
			MonitorTabs_SelectedTabChanged( this, null );
		}

		public void ApplyState( MonitorState view )
		{
			MonitorView = view;
			setPanel1.ApplyViewMode( view );

			// The other states leave RealMarketTab's visibility unchanged.
			switch( view )
			{
				case MonitorState.GRID:
					RealMarketTab.Visible = false;
					break;
				case MonitorState.SPREAD:
					RealMarketTab.Visible = true;
					break;
			}
		}

		void MonitorTabs_SelectedTabChanged( object sender, SuperTabStripSelectedTabChangedEventArgs e )
		{
			var activeTabIndex = MonitorTabs.SelectedTabIndex;

			switch( activeTabIndex )
			{
				case 0:
					setPanel1.LoadCointegrationResults( ref panels.PairStates );
					break;
				case 1:
					panels.Layout.RebuildRows( ref panels.PairStates, ref BacktestResult );
					break;
			}
		}

		void BtnRealMarketSettingsClick(object sender, EventArgs e)
		{
			if( cr == null )
				return;

			if( panels.PairStates != null )
			{
				foreach( KeyValuePair<CointegrationPair, StrategySnapshot> pair in panels.PairStates )
				{
					// An amount below double.Epsilon means zero or negative. One such active or
					// real-market pair shows the settings form and aborts the save.
					if( pair.Value != null && ( pair.Value.Active || pair.Value.RealMarketEnabled ) && pair.Value.RealMarketNextOrderAmount < double.Epsilon )
					{
						PairChartControl.CreateForm( lorriTix.Resources.Forms.FrmRealMarketSettings.GetLabelText(), lorriTix.Resources.Forms.FrmRealMarketSettings.GetTitleText(), true, (IWin32Window)null, 818, 876 );
						return;
					}
				}
			}

			// The warning dialog appears only when the setting is on and at least one pair has
			// real-market trading enabled. Any result other than OK cancels the whole
			// confirmation.
			if( Settings.Default.ShowRealMarketWarning )
			{
				bool useRealMarket = false;
				if( panels.PairStates != null )
				{
					foreach( KeyValuePair<CointegrationPair, StrategySnapshot> pair in panels.PairStates )
					{
						if( pair.Value != null && pair.Value.RealMarketEnabled )
						{
							useRealMarket = true;
							break;
						}
					}
				}
				if( useRealMarket )
				{
					using( CointegrationForm m = new CointegrationForm() )
					{
						if( m.ShowDialog() == System.Windows.Forms.DialogResult.OK )
						{
							Settings.Default.ShowRealMarketWarning = m.IsCheckBoxUnchecked();

							Settings.Default.Save();
						}
						else
							return;
					}
				}
			}

			if( BacktestResult != null && cr.SymbolSettings != null )
			{
				// Every current symbol is unsubscribed first, so the ones kept are subscribed
				// again below.
				foreach( KeyValuePair<string, OrdersSymbolSettings> pair in cr.SymbolSettings )
				{
					if( pair.Value != null && pair.Value.OrdersSymbol != null )
					{
						IDataFeed df = AvailableDataFeeds.GetBySymbolSelection( pair.Value.OrdersSymbol );
						if( df != null )
							df.UnSubscribe( pair.Value.OrdersSymbol );
					}
				}

				foreach( KeyValuePair<string, OrdersSymbolSettings> pair in BacktestResult )
				{
					OrdersSymbolSettings value = pair.Value;
					if( value != null )
						cr.SymbolSettings.AddOrUpdate( pair.Key, value, ( k, v ) => value );
				}

				// Keys are collected before removal so that cr.SymbolSettings is not altered while
				// it is being enumerated. For example, monitor keys A and B with working keys B
				// and C end as B (replaced) and C (added), and A is removed.
				List<string> remove = new List<string>();
				foreach( KeyValuePair<string, OrdersSymbolSettings> pair in cr.SymbolSettings )
				{
					if( !BacktestResult.ContainsKey( pair.Key ) )
						remove.Add( pair.Key );
				}

				foreach( string name in remove )
				{
					OrdersSymbolSettings ignore;
					cr.SymbolSettings.TryRemove( name, out ignore );
				}

				foreach( KeyValuePair<string, OrdersSymbolSettings> pair in cr.SymbolSettings )
				{
					if( pair.Value != null )
					{
						if( pair.Value.OrdersSymbol != null )
						{
							IDataFeed df = null;
							// Symbols whose feed is not in ConnectedDataFeeds are left
							// unsubscribed.
							if( !DataManager.ConnectedDataFeeds.TryGetValue( pair.Value.OrdersSymbol.DataFeed, out df ) )
								df = null;
							if( df != null )
								df.Subscribe( pair.Value.OrdersSymbol, true, true, null );
						}
					}
				}
			}

			if( panels.PairStates != null )
			{
				foreach( KeyValuePair<CointegrationPair, StrategySnapshot> keyValuePair in panels.PairStates )
				{
					if( keyValuePair.Value != null )
						keyValuePair.Value.ApplySettings( keyValuePair.Key, MonitorView );
				}
			}

			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void BtnCancelClick(object sender, EventArgs e)
		{
			// Nothing is written back to the monitor on cancel.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;

			Close();
		}

		#region Processing of the main handlers

		protected override void Dispose( bool disposing )
		{
			if( ( disposing ) && ( components != null ) )
				components.Dispose();

			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Holds designer-created control references. The constructor does nothing.
		/// </summary>
		internal sealed class DesignerControls
		{
			internal IContainer Components;
			internal beeUI.beeTableLayoutPanel TableLayout;
			internal ButtonX ActionButton;
			internal PanelEx HostPanel;

			internal DesignerControls()
			{
			}
		}
	}
}
