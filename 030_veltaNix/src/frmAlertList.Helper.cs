using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;

namespace veltaNix
	{
	public partial class frmAlertList
		{
		private delegate void DelUpdateAlert( AlertBase alert );
		private delegate void DelAddAlert( AlertBase alert );
		private delegate void DelUpdateAlertRow( AlertBase alert );
		private delegate void DelRedrawAlertList( IEnumerable<AlertBase> list );

		/// <summary>
		/// The first open list; notifications are shown on its thread. Null while no list is open.
		/// </summary>
		public static frmAlertList Instance
			{
			get { return instances.Count>0 ? instances[ 0 ] : null; }
			}

		// The operator editor offers the symbols AddRow writes and gridAlertList_EndEdit parses.
		private void gridAlertList_BeginEdit( object sender, GridEditEventArgs e )
			{
			if ( e==null||e.GridCell==null||e.GridCell.GridColumn!=colAlertOperator )
				return;

			GridComboBoxExEditControl combo=e.EditControl as GridComboBoxExEditControl;
			if ( combo==null )
				return;

			combo.Items.Clear();
			combo.Items.AddRange( new object[] { "<", "<=", "=", "!=", ">=", ">" } );
			}
		}
	}
