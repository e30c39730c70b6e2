/*
 * Defines the user control whose constructor builds the docked futures panel that LoadFutureBlocks
 * later fills with one expandable block per future, plus two nested types that only group control
 * and grid references. The nested types carry no logic of their own, and the control and both
 * holders share no state with each other.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.OptionInfo
{
	/// <summary>
	/// Control that shows the futures of a selection as expandable blocks.
	/// </summary>
	internal sealed partial class PortfolioHistoryPanel : System.Windows.Forms.UserControl
	{
		#region Constructors

		public PortfolioHistoryPanel()
		{
			// InitializeComponent must run first because it creates panelFutures, and
			// LoadFutureBlocks adds every block to that panel, so calling it earlier would throw
			// on the null field.
			InitializeComponent();
		}

		#endregion

		/// <summary>
		/// Holder of references for an editor layout; its empty constructor leaves every field null
		/// until a caller assigns them.
		/// </summary>
		internal sealed class EditorControls
		{
			internal System.ComponentModel.IContainer components;
			internal beeUI.beeTableLayoutPanel tableLayout;
			internal System.Windows.Forms.Label labelFirst;
			internal System.Windows.Forms.Label labelSecond;
			internal DevComponents.DotNetBar.Controls.ComboBoxEx comboFirst;
			internal DevComponents.DotNetBar.Controls.ComboBoxEx comboSecond;
			internal DevComponents.DotNetBar.Controls.ComboBoxEx comboThird;
			internal DevComponents.DotNetBar.PanelEx panelHost;
			internal DevComponents.DotNetBar.ColorPickerButton colorButton;
			internal DevComponents.Editors.DateTimeAdv.DateTimeInput dateInput;
			internal beeUI.beeDoubleInput amountInput;
			internal System.Windows.Forms.Label labelNote;

			internal EditorControls()
			{
			}
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime reorder these fields, so the struct cannot be passed to
		/// unmanaged code by layout. As a struct it is copied by value: copies share the referenced
		/// controls but each keeps its own isActive flag.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct GridColumnSet
		{
			internal DataFeed.PeriodicityPair periodicity;
			internal bool isActive;
			internal DevComponents.DotNetBar.SuperGrid.GridRow row;
			internal System.EventHandler changeHandler;
			internal System.ComponentModel.IContainer components;
			internal DevComponents.DotNetBar.PanelEx panel;
			internal DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;
			internal DevComponents.DotNetBar.ButtonX button;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnSymbol;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnExpiry;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnStrike;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnBid;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnAsk;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnVolume;
			internal System.Windows.Forms.ContextMenuStrip contextMenu;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnTheo;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnOpenInterest;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnLast;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnChange;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnNotes;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnStatus;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnDelta;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnGamma;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ColumnVega;
		}
	}
}
