/*
 * Shows a list of alerts in an editable grid and keeps every open list in step with alert changes.
 * Each form registers itself in a static list, and the static Notify methods send add, remove and
 * pause changes to the registered forms. A change arriving on another thread is passed to the
 * form's GUI thread with Invoke before the grid is touched. AddRow copies an alert into a row's
 * cells, and grid edit events write the user's changes back into the alert held in the row's Tag.
 * The context menu edits or removes the right-clicked alert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DevComponents.Editors;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

using beeUI;

namespace veltaNix
	{
	public partial class frmAlertList:MetroForm
		{
		/// <summary>
		/// Each constructor adds its form here, and FormClosing removes it; NotifyAlertRemoved,
		/// NotifyAlertAdded and NotifyAlertPaused walk this list.
		/// </summary>
		protected static List<frmAlertList> instances=new List<frmAlertList>();
		/// <summary>
		/// Set by a right-click on a row in gridAlertList_CellMouseUp; the menu handlers read it
		/// and set it back to null.
		/// </summary>
		protected AlertBase m_rightClickAlert;
		/// <summary>
		/// Managed thread ID of the thread that built the form; UpdateAlert, AddAlert,
		/// UpdateAlertRow and RedrawAlertList compare it with the current thread to decide whether
		/// to Invoke.
		/// </summary>
		protected int m_guiThread=0;
		/// <summary>
		/// NotifyAlertAdded adds a row only to forms whose source equals the one passed in.
		/// </summary>
		protected Guid m_sourceID=Guid.Empty;

		private System.ComponentModel.IContainer m_components;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem editAlertToolStripMenuItem;
		private ToolStripMenuItem removeAlertToolStripMenuItem;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private beeSuperGrid gridAlertList;
		private GridColumn colAlertSymbol;
		private GridColumn colItemName;
		private GridColumn colAlertTypeCode;
		private GridColumn colAlertOperator;
		private GridColumn colAlertPercent;
		private GridColumn colAlertPaused;
		private GridColumn colAlertSummary;

		// Costruttore.
		public frmAlertList( List<AlertBase> alertList, Guid source )
			{
			// Creates the grid and its columns, which must exist before the lines below set them
			// up.
			InitializeComponent();

			gridAlertList.Font=Font;
			// The designer sets the grid to AllowEdit false and ReadOnly true; turning both around
			// lets the per-cell flags set in AddRow decide what the user may edit.
			gridAlertList.PrimaryGrid.AllowEdit=true;
			gridAlertList.PrimaryGrid.ReadOnly=false;

			gridAlertList.CellMouseUp			+=new EventHandler<GridCellMouseEventArgs>( gridAlertList_CellMouseUp );
			gridAlertList.BeginEdit				+=new EventHandler<GridEditEventArgs>( gridAlertList_BeginEdit );
			gridAlertList.EndEdit				+=new EventHandler<GridEditEventArgs>( gridAlertList_EndEdit );
			gridAlertList.CellValueChanged		+=new EventHandler<GridCellValueChangedEventArgs>( gridAlertList_CellValueChanged );
			gridAlertList.CellDoubleClick		+=new EventHandler<GridCellDoubleClickEventArgs>( gridAlertList_CellDoubleClick );

			m_sourceID=source;
			// Recorded before RedrawAlertList so that the first fill runs directly on this thread
			// instead of going through Invoke.
			m_guiThread=System.Threading.Thread.CurrentThread.ManagedThreadId;
			RedrawAlertList( alertList );
			instances.Add( this );
			}

		// Costruttore.
		public frmAlertList( IEnumerable<AlertBase> alertList, Guid source )
			{
			InitializeComponent();

			gridAlertList.Font=Font;
			gridAlertList.PrimaryGrid.AllowEdit=true;
			gridAlertList.PrimaryGrid.ReadOnly=false;

			gridAlertList.CellMouseUp			+=new EventHandler<GridCellMouseEventArgs>( gridAlertList_CellMouseUp );
			gridAlertList.BeginEdit				+=new EventHandler<GridEditEventArgs>( gridAlertList_BeginEdit );
			gridAlertList.EndEdit				+=new EventHandler<GridEditEventArgs>( gridAlertList_EndEdit );
			gridAlertList.CellValueChanged		+=new EventHandler<GridCellValueChangedEventArgs>( gridAlertList_CellValueChanged );
			gridAlertList.CellDoubleClick		+=new EventHandler<GridCellDoubleClickEventArgs>( gridAlertList_CellDoubleClick );

			m_sourceID=source;
			CreateControl();

			// Crea il handle del controllo qui, altrimenti viene scatenata l'eccezione
			// Cross-thread operation not valid (per ora non lo so spiegare x bene)
			if ( !IsHandleCreated )
				CreateHandle();
			IntPtr h=Handle;

			// Same thread capture as the other constructor, taken after the handle exists so that
			// later Invoke calls from other threads have a window to post to.
			m_guiThread=System.Threading.Thread.CurrentThread.ManagedThreadId;
			RedrawAlertList( alertList );
			instances.Add( this );
			}

		private void frmAlertList_FormClosing( object sender, FormClosingEventArgs e )
			{
			instances.Remove( this );
			}

		/// <summary>
		/// Used both to fill a new row and to refresh an existing one, so it overwrites Tag and
		/// every cell. For example, an AlertOnValue with operator HIGHER_EQUAL and value 10 gives
		/// "&gt;=" and 10, while an AlertPercent of 5 gives an empty read-only operator and 5.
		/// </summary>
		private void AddRow( GridRow row, AlertBase alert )
			{
			if ( row==null||alert==null )
				return;

			// Stays empty if the operator matches none of the six cases below.
			string valOper=string.Empty;
			row.Tag=alert;
			row.Cells[ colAlertSymbol ].Value=alert.Symbol;

			row.Cells[ colItemName ].Value=alert.Item!=null ? alert.Item.Name : string.Empty;
			row.Cells[ colAlertTypeCode ].Value=alert.Type;

			// Dammi alert, nome dell'item, valore da controllare, eventuale operatore
			// (tipo higher,higher_equal...)
			if ( alert is AlertOnValue )
				{
				row.Cells[ colAlertOperator ].AllowEdit=true;
				row.Cells[ colAlertOperator ].ReadOnly=false;
				switch ( ( alert as AlertOnValue ).Operator )
					{
					case AlertOnValueOperator.LOWER : valOper="<"; break;
					case AlertOnValueOperator.LOWER_EQUAL : valOper="<="; break;
					case AlertOnValueOperator.EQUAL : valOper="="; break;
					case AlertOnValueOperator.DIFFERENT : valOper="!="; break;
					case AlertOnValueOperator.HIGHER_EQUAL : valOper=">="; break;
					case AlertOnValueOperator.HIGHER: valOper=">"; break;
					}
				row.Cells[ colAlertOperator ].Value=valOper;
				row.Cells[ colAlertPercent ].Value=( alert as AlertOnValue ).AlertValue;
				}
			else
				{
				row.Cells[ colAlertOperator ].AllowEdit=false;
				row.Cells[ colAlertOperator ].ReadOnly=true;
				row.Cells[ colAlertOperator ].Value=string.Empty;

				if ( alert is AlertPercent )
					row.Cells[ colAlertPercent ].Value=( alert as AlertPercent ).Percent;
				else
					row.Cells[ colAlertPercent ].Value=0.0;
				}

			// The value cell is set read-only on every row, whatever type of alert it holds.
			row.Cells[ colAlertPercent ].AllowEdit=false;
			row.Cells[ colAlertPercent ].ReadOnly=true;

			row.Cells[ colAlertSummary ].Value=alert.Notes;
			row.Cells[ colAlertSummary ].AllowEdit=true;
			row.Cells[ colAlertSummary ].ReadOnly=false;
			row.Cells[ colAlertPaused ].Value=alert.Paused;
			row.Cells[ colAlertPaused ].AllowEdit=true;
			row.Cells[ colAlertPaused ].ReadOnly=false;
			}

		/// <summary>
		/// Removes the row whose alert has the same ID as the one given; only the first match is
		/// removed.
		/// </summary>
		private void UpdateAlert( AlertBase alert )
			{
			if ( alert==null )
				return;

			if ( m_guiThread!=System.Threading.Thread.CurrentThread.ManagedThreadId )
				{
				Delegate del=new DelUpdateAlert( UpdateAlert );
				// Invoke blocks until this method runs again on the GUI thread, where the thread
				// check passes.
				Invoke( del as DelUpdateAlert, new object[] { alert } );
				return;
				}
			
			// Cerca fra le righe quella che contiene l'alert
			foreach ( GridRow row in gridAlertList.PrimaryGrid.Rows )
				{
				if ( row==null )
					continue;

				AlertBase alec=row.Tag as AlertBase;
				if ( alec==null )
					continue;

				if ( alec.ID==alert.ID )
					{
					// The break that follows ends the foreach right after the collection it walks
					// has changed.
					gridAlertList.PrimaryGrid.Rows.Remove( row as GridRow );
					row.Dispose();
					break;
					}
				}
			}

		/// <summary>
		/// Goes to every registered form regardless of its source.
		/// </summary>
		public static void NotifyAlertRemoved( AlertBase alert )
			{
			foreach ( var instance in instances )
				{
				if ( instance!=null )
					instance.UpdateAlert( alert );
				}
			}

		private void AddAlert( AlertBase alert )
			{
			if ( alert==null )
				return;

			if ( m_guiThread!=System.Threading.Thread.CurrentThread.ManagedThreadId )
				{
				Delegate del=new DelAddAlert( AddAlert );
				Invoke( ( DelAddAlert )del, new object[] { alert } );
				return;
				}

			// One empty cell per column, so that AddRow can look up a cell by column object.
			GridRow row=new GridRow();

			// Fa in modo di creare le celle adatte alle colonne -- Si poteva anche mettere una costante, ma troppo ottuso
			foreach ( GridColumn col in gridAlertList.PrimaryGrid.Columns )
				row.Cells.Add( new GridCell() );

			gridAlertList.PrimaryGrid.Rows.Add( row as GridRow );
			AddRow( row as GridRow, alert );
			}

		/// <summary>
		/// Only forms built with the same source ID get the new row.
		/// </summary>
		public static void NotifyAlertAdded( AlertBase alert, Guid source )
			{
			foreach ( var instance in instances )
				{
				if ( instance==null )
					continue;

				// Si fa notificare solo i suoi figli
				if ( !instance.m_sourceID.Equals( source ) )
					continue;

				instance.AddAlert( alert );
				}
			}

		/// <summary>
		/// Refreshes the cells of the row whose alert has the same ID; AddRow also puts the passed
		/// alert object into that row's Tag.
		/// </summary>
		private void UpdateAlertRow( AlertBase alert )
			{
			if ( alert==null )
				return;

			if ( m_guiThread!=System.Threading.Thread.CurrentThread.ManagedThreadId )
				{
				Delegate del=new DelUpdateAlertRow( UpdateAlertRow );
				Invoke( ( DelUpdateAlertRow )del, new object[] { alert } );
				return;
				}

			// Cerca fra le righe quella che contiene l'alert
			foreach ( GridRow row in gridAlertList.PrimaryGrid.Rows )
				{
				if ( row==null )
					continue;

				AlertBase alec=row.Tag as AlertBase;
				if ( alec==null )
					continue;

				if ( alec.ID!=alert.ID )
					continue;

				AddRow( row, alert );
				break;
				}
			}

		public static void NotifyAlertPaused( AlertBase alert )
			{
			foreach ( var instance in instances )
				{
				if ( instance!=null )
					instance.UpdateAlertRow( alert );
				}
			}

		/// <summary>
		/// Clears the grid and rebuilds it. A null list leaves it empty, null entries are skipped,
		/// and a disposed form returns before any Invoke.
		/// </summary>
		public void RedrawAlertList( IEnumerable<AlertBase> list )
			{
			if ( IsDisposed )
				return;

			if ( m_guiThread!=System.Threading.Thread.CurrentThread.ManagedThreadId )
				{
				Delegate del=new DelRedrawAlertList( RedrawAlertList );
				Invoke( ( DelRedrawAlertList )del, new object[] { list } );
				return;
				}

			// BeginDataUpdate and EndDataUpdate bracket the clear and the refill.
			gridAlertList.PrimaryGrid.BeginDataUpdate();
			gridAlertList.PrimaryGrid.Rows.Clear();

			if ( list!=null )
				{
				foreach ( var alert in list )
					{
					if ( alert==null )
						continue;

					GridRow row=new GridRow();

					// Fa in modo di creare le celle adatte alle colonne -- Si poteva anche mettere una costante, ma troppo ottuso
					foreach ( GridColumn col in gridAlertList.PrimaryGrid.Columns )
						row.Cells.Add( new GridCell() );

					gridAlertList.PrimaryGrid.Rows.Add( row as GridRow );
					AddRow( row as GridRow, alert as AlertBase );
					}
				}

			gridAlertList.PrimaryGrid.EndDataUpdate();
			}

		/// <summary>
		/// The editor works on a copy, so a cancel leaves the original alert untouched. The method
		/// returns the original on cancel or a null result, and otherwise the edited alert after
		/// updating its row.
		/// </summary>
		private AlertBase EditAlert( AlertBase origAlert )
			{
			if ( origAlert==null )
				return null;

			using ( FrmAlertEditor alertEdit=new FrmAlertEditor( AlertBase.CreateCopy( origAlert ), origAlert.Item ) )
				{
				// Gestione eventuale annullamento
				if ( alertEdit.ShowDialog()!=System.Windows.Forms.DialogResult.OK )
					return origAlert;

				Object newAlert=alertEdit.Alert;

				if ( newAlert==null )
					return origAlert;

				foreach ( GridRow row in gridAlertList.PrimaryGrid.Rows )
					{
					if ( row==null )
						continue;

					// Compares by reference, unlike the ID matches in UpdateAlert and
					// UpdateAlertRow.
					if ( row.Tag as AlertBase!=origAlert )
						continue;

					AddRow( row, newAlert as AlertBase );
					break;
					}

				( newAlert as AlertBase ).OnShowList+=origAlert.GetInvocationList();
				// The edited alert already carries the original's OnShowList handlers from the
				// line above when the edit event fires with both objects.
				AlertBase.FireOnEdited( origAlert, newAlert as AlertBase );
				return ( newAlert as AlertBase );
				}
			}

		private void HandleEditAlertClick( object src, EventArgs e )
			{
			// The field is copied and cleared, so a later menu click with no new right-click
			// passes null, which EditAlert returns as null.
			AlertBase origAlert=m_rightClickAlert;
			m_rightClickAlert=null;
			Object newAlert=EditAlert( origAlert );

			// Esegue una ricerca sulle righe, trova quella che combacia con l'alert originale e poi procede
			foreach ( GridRow row in gridAlertList.PrimaryGrid.Rows )
				{
				if ( row==null )
					continue;

				AlertBase alert=row.Tag as AlertBase;
				if ( alert==null )
					continue;

				if ( alert!=origAlert )
					continue;

				// Retags a row only if it still holds the original object.
				row.Tag=newAlert as AlertBase;
			
				break;
				}
			}

		private void HandleRemoveAlertClick( object src, EventArgs e )
			{
			AlertBase loc_rightClickAlert=m_rightClickAlert;
			m_rightClickAlert=null;
			// The grid is not touched here; a row goes away only through UpdateAlert when
			// NotifyAlertRemoved is called.
			AlertBase.FireOnRemove( loc_rightClickAlert );
			}

		// Gestione del click sulla grigilgia. Va individuato se ho cliccato con il right mouse button. In quel caso faccio apparire il menu contestuale.
		private void gridAlertList_CellMouseUp( object sender, GridCellMouseEventArgs e )
			{
			if ( e==null )
				return;

			if ( e.Button!=MouseButtons.Right )
				return;

			// Delle volte l'evento viene attivato su uan cella null (forse perche' l'utente occliccato col destro in un punto
			// dove non cera nessuna riga ? )
			if ( e.GridCell==null )
				return;

			if ( e.GridCell.GridRow as GridRow==null )
				return;

			// A row whose Tag is not an alert gives null here, which both menu handlers pass on.
			m_rightClickAlert=( e.GridCell.GridRow as GridRow ).Tag as AlertBase;
			// The menu opens at the mouse position in screen coordinates.
			contextMenuStrip.Show( Cursor.Position );
			}

		// Vado a cambiare il valore delle proprietà
		private void gridAlertList_CellValueChanged( object sender, GridCellValueChangedEventArgs e )
			{
			if ( e==null )
				return;

			if ( e.GridCell==null )
				return;

			if ( e.GridCell.GridRow as GridRow==null )
				return;

			if ( e.GridCell.GridColumn==null )
				return;

			AlertBase alert=( e.GridCell.GridRow as GridRow ).Tag as AlertBase;

			if ( alert==null )
				return;

			// Pausing is the only change written back from this event, and the cast expects the
			// cell to hold a bool.
			if ( e.GridCell.GridColumn==colAlertPaused )
				alert.Paused=( bool )e.GridCell.Value;
			}

		private void gridAlertList_CellDoubleClick( object sender, GridCellDoubleClickEventArgs e )
			{
			}

		// Viene chiamato dopo aver premuto Enter sopra l'editor
		private void gridAlertList_EndEdit( object sender, GridEditEventArgs e )
			{
			if ( e==null )
				return;

			if ( e.EditControl==null )
				return;

			if ( e.GridCell==null )
				return;

			if ( e.GridCell.GridRow==null )
				return;

			if ( e.GridCell.GridColumn==null )
				return;

			e.Cancel=false;
			// The editor value is copied into the cell by hand, and the cell is repainted so the
			// new text shows.
			e.GridCell.Value=e.EditControl.EditorValue;
			e.GridCell.InvalidateRender();

			// May be null; the operator and value branches get past that through as/is, and the
			// summary branch checks it.
			AlertBase alert=e.GridCell.GridRow.Tag as AlertBase;

			if ( e.GridCell.GridColumn==colAlertOperator )
				{
				// Matches the same six symbols that AddRow writes. For example, "<=" sets
				// LOWER_EQUAL, while any other text leaves Operator unchanged.
				string oper=e.EditControl.EditorValue as string;
				AlertOnValue alertOnValue=alert as AlertOnValue;

				if ( alertOnValue!=null )
					{
					if ( string.Equals( oper, "<" ) )
						alertOnValue.Operator=AlertOnValueOperator.LOWER;
					else if ( string.Equals( oper, "<=" ) )
						alertOnValue.Operator=AlertOnValueOperator.LOWER_EQUAL;
					else if ( string.Equals( oper, "=" ) )
						alertOnValue.Operator=AlertOnValueOperator.EQUAL;
					else if ( string.Equals( oper, "!=" ) )
						alertOnValue.Operator=AlertOnValueOperator.DIFFERENT;
					else if ( string.Equals( oper, ">=" ) )
						alertOnValue.Operator=AlertOnValueOperator.HIGHER_EQUAL;
					else if ( string.Equals( oper, ">" ) )
						alertOnValue.Operator=AlertOnValueOperator.HIGHER;
					}
				}

			// Both casts expect the editor value to be a double.
			if ( e.GridCell.GridColumn==colAlertPercent )
				{
				if ( alert is AlertOnValue )
					( alert as AlertOnValue ).AlertValue=( double )e.EditControl.EditorValue;

				if ( alert is AlertPercent )
					( alert as AlertPercent ).Percent=( double )e.EditControl.EditorValue;
				}

			if ( e.GridCell.GridColumn==colAlertSummary&&alert!=null )
				alert.Notes=e.EditControl.EditorValue as string;
			}

		/// <summary>
		/// Disposes the designer container, which owns the context menu, before the base form
		/// disposes itself.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			if ( disposing )
				{
				if ( m_components!=null )
					m_components.Dispose();
				}

			base.Dispose( disposing );
			}

		/// <summary>
		/// Builds the form from resources, adds the columns in the order that AddRow's
		/// cell-per-column loop follows, and wires the menu clicks and FormClosing.
		/// </summary>
		private void InitializeComponent()
			{
			m_components=new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager( typeof( frmAlertList ) );
			contextMenuStrip=new ContextMenuStrip( m_components );
			editAlertToolStripMenuItem=new ToolStripMenuItem();
			removeAlertToolStripMenuItem=new ToolStripMenuItem();
			dataGridViewTextBoxColumn1=new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2=new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn3=new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn4=new DataGridViewTextBoxColumn();
			gridAlertList=new beeSuperGrid();
			colAlertSymbol=new GridColumn();
			colItemName=new GridColumn();
			colAlertTypeCode=new GridColumn();
			colAlertOperator=new GridColumn();
			colAlertPercent=new GridColumn();
			colAlertPaused=new GridColumn();
			colAlertSummary=new GridColumn();
			contextMenuStrip.SuspendLayout();
			SuspendLayout();
			//
			// contextMenuStrip
			//
			resources.ApplyResources( contextMenuStrip, "contextMenuStrip" );
			contextMenuStrip.Items.AddRange( new ToolStripItem[] { editAlertToolStripMenuItem, removeAlertToolStripMenuItem } );
			contextMenuStrip.Name="contextMenuStrip";
			//
			// editAlertToolStripMenuItem
			//
			resources.ApplyResources( editAlertToolStripMenuItem, "editAlertToolStripMenuItem" );
			editAlertToolStripMenuItem.Name="editAlertToolStripMenuItem";
			editAlertToolStripMenuItem.Click+=new EventHandler( HandleEditAlertClick );
			//
			// removeAlertToolStripMenuItem
			//
			resources.ApplyResources( removeAlertToolStripMenuItem, "removeAlertToolStripMenuItem" );
			removeAlertToolStripMenuItem.Name="removeAlertToolStripMenuItem";
			removeAlertToolStripMenuItem.Click+=new EventHandler( HandleRemoveAlertClick );
			//
			// dataGridViewTextBoxColumn1
			//
			dataGridViewTextBoxColumn1.AutoSizeMode=DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources( dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1" );
			dataGridViewTextBoxColumn1.Name="dataGridViewTextBoxColumn1";
			//
			// dataGridViewTextBoxColumn2
			//
			dataGridViewTextBoxColumn2.AutoSizeMode=DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources( dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2" );
			dataGridViewTextBoxColumn2.Name="dataGridViewTextBoxColumn2";
			//
			// dataGridViewTextBoxColumn3
			//
			dataGridViewTextBoxColumn3.AutoSizeMode=DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources( dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3" );
			dataGridViewTextBoxColumn3.Name="dataGridViewTextBoxColumn3";
			//
			// dataGridViewTextBoxColumn4
			//
			dataGridViewTextBoxColumn4.AutoSizeMode=DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources( dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4" );
			dataGridViewTextBoxColumn4.Name="dataGridViewTextBoxColumn4";
			//
			// gridAlertList
			//
			resources.ApplyResources( gridAlertList, "gridAlertList" );
			gridAlertList.BackColor=System.Drawing.Color.White;
			gridAlertList.ExpandButtonType=ExpandButtonType.None;
			gridAlertList.ForeColor=System.Drawing.Color.Black;
			gridAlertList.LicenseKey="LICENSE-KEY-PLACEHOLDER";
			gridAlertList.Name="gridAlertList";
			gridAlertList.PrimaryGrid.AllowEdit=false;
			gridAlertList.PrimaryGrid.AllowRowHeaderResize=true;
			gridAlertList.PrimaryGrid.AllowRowResize=true;
			gridAlertList.PrimaryGrid.Caption.Text=resources.GetString( "gridAlertList.PrimaryGrid.Caption.Text" );
			gridAlertList.PrimaryGrid.ColumnAutoSizeMode=ColumnAutoSizeMode.Fill;
			gridAlertList.PrimaryGrid.ColumnHeader.RowHeight=40;
			gridAlertList.PrimaryGrid.Columns.Add( colAlertSymbol );
			gridAlertList.PrimaryGrid.Columns.Add( colItemName );
			gridAlertList.PrimaryGrid.Columns.Add( colAlertTypeCode );
			gridAlertList.PrimaryGrid.Columns.Add( colAlertOperator );
			gridAlertList.PrimaryGrid.Columns.Add( colAlertPercent );
			gridAlertList.PrimaryGrid.Columns.Add( colAlertPaused );
			gridAlertList.PrimaryGrid.Columns.Add( colAlertSummary );
			gridAlertList.PrimaryGrid.ExpandButtonType=ExpandButtonType.Square;
			gridAlertList.PrimaryGrid.FilterLevel=FilterLevel.None;
			gridAlertList.PrimaryGrid.Footer.Text=resources.GetString( "gridAlertList.PrimaryGrid.Footer.Text" );
			gridAlertList.PrimaryGrid.GroupByRow.Text=resources.GetString( "gridAlertList.PrimaryGrid.GroupByRow.Text" );
			gridAlertList.PrimaryGrid.GroupByRow.WatermarkText="Drag a column header here to group by that column";
			gridAlertList.PrimaryGrid.Header.Text=resources.GetString( "gridAlertList.PrimaryGrid.Header.Text" );
			gridAlertList.PrimaryGrid.MultiSelect=false;
			gridAlertList.PrimaryGrid.NoRowsText=resources.GetString( "gridAlertList.PrimaryGrid.NoRowsText" );
			gridAlertList.PrimaryGrid.NullString=resources.GetString( "gridAlertList.PrimaryGrid.NullString" );
			gridAlertList.PrimaryGrid.ReadOnly=true;
			gridAlertList.PrimaryGrid.RowHeaderIndexOffset=1;
			gridAlertList.PrimaryGrid.RowHeaderWidth=40;
			gridAlertList.PrimaryGrid.ShowCheckBox=false;
			gridAlertList.PrimaryGrid.ShowDropShadow=false;
			gridAlertList.PrimaryGrid.ShowRowGridIndex=true;
			gridAlertList.PrimaryGrid.ShowTreeButton=false;
			gridAlertList.PrimaryGrid.Title.Text=resources.GetString( "gridAlertList.PrimaryGrid.Title.Text" );
			//
			// colAlertSymbol
			//
			colAlertSymbol.AllowEdit=false;
			colAlertSymbol.AutoSizeMode=ColumnAutoSizeMode.Fill;
			resources.ApplyResources( colAlertSymbol, "colAlertSymbol" );
			colAlertSymbol.Name="colAlertSymbol";
			colAlertSymbol.ReadOnly=true;
			//
			// colItemName
			//
			colItemName.AllowEdit=false;
			colItemName.AutoSizeMode=ColumnAutoSizeMode.Fill;
			resources.ApplyResources( colItemName, "colItemName" );
			colItemName.Name="colItemName";
			colItemName.ReadOnly=true;
			//
			// colAlertTypeCode
			//
			colAlertTypeCode.AllowEdit=false;
			colAlertTypeCode.AutoSizeMode=ColumnAutoSizeMode.Fill;
			resources.ApplyResources( colAlertTypeCode, "colAlertTypeCode" );
			colAlertTypeCode.Name="colAlertTypeCode";
			colAlertTypeCode.ReadOnly=true;
			//
			// colAlertOperator
			//
			colAlertOperator.AutoSizeMode=ColumnAutoSizeMode.Fill;
			colAlertOperator.CellStyles.Default.Alignment=DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
			colAlertOperator.EditorType=typeof( GridComboBoxExEditControl );
			resources.ApplyResources( colAlertOperator, "colAlertOperator" );
			colAlertOperator.MinimumWidth=50;
			colAlertOperator.Name="colAlertOperator";
			//
			// colAlertPercent
			//
			colAlertPercent.AutoSizeMode=ColumnAutoSizeMode.Fill;
			colAlertPercent.CellStyles.Default.Alignment=DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
			colAlertPercent.EditorType=typeof( beeGridDoubleInputEditControl );
			resources.ApplyResources( colAlertPercent, "colAlertPercent" );
			colAlertPercent.Name="colAlertPercent";
			//
			// colAlertPaused
			//
			colAlertPaused.AutoSizeMode=ColumnAutoSizeMode.Fill;
			colAlertPaused.CellStyles.Default.Alignment=DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
			colAlertPaused.EditorType=typeof( GridCheckBoxXEditControl );
			resources.ApplyResources( colAlertPaused, "colAlertPaused" );
			colAlertPaused.Name="colAlertPaused";
			//
			// colAlertSummary
			//
			colAlertSummary.AutoSizeMode=ColumnAutoSizeMode.Fill;
			resources.ApplyResources( colAlertSummary, "colAlertSummary" );
			colAlertSummary.Name="colAlertSummary";
			//
			// frmAlertList
			//
			resources.ApplyResources( this, "$this" );
			AutoScaleMode=AutoScaleMode.None;
			Controls.Add( gridAlertList );
			DoubleBuffered=true;
			Name="frmAlertList";
			FormClosing+=new FormClosingEventHandler( frmAlertList_FormClosing );
			contextMenuStrip.ResumeLayout( false );
			ResumeLayout( false );
			}
		}
	}
