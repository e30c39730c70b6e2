/*
 * Hosts a grid that lists and edits the segments of a forward curve, plus a context menu of chart
 * periodicities. Assigning Curve stores the curve and refills the grid. Context and Spread read
 * and write the shared forwardTestState object, which also holds the window handle and two of the
 * menu items. The constructor creates that state object and forces the window handle before
 * columns and grid options are set up. WndProc intercepts window messages 1025 and 1026 to run
 * GenerateCurve and raise changeHandler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using Dev = DevComponents.DotNetBar.SuperGrid;

using IxroLio.WhatIf;
using IxroLio.WhatIf.Resources;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;

namespace App.ForwardCurves
{
	internal sealed partial class ControlHelpers : UserControl
	{

	/// <summary>
	/// Not a field of its own: reads and writes the Context held by forwardTestState.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public StrategyContext Context
	{
		get {return this.forwardTestState.Context;}
		set {this.forwardTestState.Context = value;}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public ForwardCurve Curve
	{
		get { return this.forwardCurve;}
		// Every assignment refills the grid, even when the same curve is assigned again.
		set { this.forwardCurve = value; PopulateGrid();}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public double Spread
	{
		// Spread is stored as forwardTestState.SpotPrice, so both names refer to one value.
		get { return this.forwardTestState.SpotPrice;}
		set { this.forwardTestState.SpotPrice = value ;}
	}

		public ControlHelpers()
		{
			// The shared state object is created before InitializeComponent and before any member
			// below uses it.
			this.forwardTestState = new ctlForwardTest.ForwardTestOptions();

			InitializeComponent();
			
			this.UpdateStyles();
			// Forces the native window to exist now, so this.Handle on the next line is valid
			// inside the constructor.
			if (!this.IsHandleCreated) {this.CreateHandle();}
			// A HandleRef keeps this control reachable together with its handle, so
			// forwardTestState does not hold a bare handle value.
			forwardTestState.Handle = new HandleRef(this, this.Handle);
			InitializeColumns();
			
			superGrid.Font = this.Font;
			ExtensionMethods.ApplyGridPanelOptions(this.superGrid.PrimaryGrid, false, 301, 304);
			ExtensionMethods.SetGridPanelRowDirtyMarker(superGrid.PrimaryGrid, false, 781, 880);
			ResetGridPanel(superGrid.PrimaryGrid, 756, '\u02e4');
			ctlForwardTest.SetGridPanelText(superGrid.PrimaryGrid, "Plot", '\u0385', 938);

			// Cell styles are supplied on demand through ApplyCellStyle rather than being set per
			// cell.
			this.superGrid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(ApplyCellStyle);

			// Each Tag carries a periodicity and a multiplier. For example, exportMenuItem carries
			// Minutely with 30.
			this.dayMenuItem.Tag = new PeriodicityPair(Periodicity.Daily, 1);
			this.deleteMenuItem.Tag = new PeriodicityPair(Periodicity.Hourly, 1);
			this.exportMenuItem.Tag = new PeriodicityPair(Periodicity.Minutely, 30);
			this.forwardTestState.FourthMenuItem.Tag = new PeriodicityPair(Periodicity.Minutely, 15);
			this.forwardTestState.FifthMenuItem.Tag = new PeriodicityPair(Periodicity.Minutely, 10);
			this.fiveMinuteMenuItem.Tag = new PeriodicityPair(Periodicity.Minutely, 5);
			
			// Labels come from the same periodicity and multiplier pairs as the tags above, so
			// each item's text matches its Tag.
			this.dayMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Daily,1);
			this.deleteMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Hourly,1);
			this.exportMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely,30);
			this.forwardTestState.FourthMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely,15);
			this.forwardTestState.FifthMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely,10);
			this.fiveMinuteMenuItem.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely,5);
		}

	#region customize

		/// <summary>
		/// Nine columns are defined. EndDT and ExpiryDT use date pickers, and Price and Risk Free
		/// Rate use double input, all with ReadOnly false. TimeSpan, BDays, ExpAnn and Fwd are
		/// read-only, and StartDT sets neither an editor nor ReadOnly.
		/// </summary>
		void InitializeColumns()
		{
			List<GenericColumnTag> wrk = new List<GenericColumnTag>
				{
					new GenericColumnTag {columnID = ColumnId.StartDate, HeaderText = $"StartDT", AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft},	
					new GenericColumnTag {columnID = ColumnId.EndDate, EditorType = typeof(GridDateTimePickerEditControl), ReadOnly=false, HeaderText = $"EndDT", AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft},	
					new GenericColumnTag {columnID = ColumnId.ExpiryDate, EditorType = typeof(GridDateTimePickerEditControl), ReadOnly=false, HeaderText = $"ExpiryDT", AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft},	
					
					new GenericColumnTag {columnID = ColumnId.TimeSpan, ReadOnly=true, HeaderText = $"TimeSpan", AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight},	
					new GenericColumnTag {columnID = ColumnId.Price, EditorType = typeof(beeGridDoubleInputEditControl), ReadOnly=false, HeaderText = $"Price", AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight},	
					new GenericColumnTag {columnID = ColumnId.RiskFreeRate, EditorType = typeof(beeGridDoubleInputEditControl), ReadOnly=false, HeaderText = $"Risk Free Rate", AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight},
					
					new GenericColumnTag {columnID = ColumnId.BusinessDays, ReadOnly=true, HeaderText = $"BDays", AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight},	
					new GenericColumnTag {columnID = ColumnId.AnnualizedTime, ReadOnly=true, HeaderText = $"ExpAnn", AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight},	
				
					new GenericColumnTag {columnID = ColumnId.Forward, ReadOnly=true, HeaderText = $"Fwd", AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter},					
				};
			// Columns are created in list order, then sized to fit the control's font.
			GenericColumnTag.CreateColumns(this.superGrid.PrimaryGrid, wrk, this.Font);
			beeUI.GridStyle.AutoSizeColumns(this.superGrid.PrimaryGrid, this.Font);
		}
		#endregion

	#region methods

		/// <summary>
		/// The null-conditional call makes this a no-op when nothing subscribes to
		/// cellStyleHandler.
		/// </summary>
		private void RaiseChanged()
		{
			cellStyleHandler?.Invoke(this, EventArgs.Empty);
		}

		private void RaiseSelectionChanged()
		{
			// Copying the delegate first means a handler removed after the null check cannot cause
			// a null invocation.
			EventHandler<EventArgs> handler = this.changeHandler;
			if (handler == null)
			{
				return;
			}
			handler(this, EventArgs.Empty);
		}

		#endregion

		#region events

		public event EventHandler<EventArgs> cellStyleHandler;

		public event EventHandler<EventArgs> changeHandler;

		/// <summary>
		/// Messages 1025 and 1026 are consumed here and do not reach the base control.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			uint m5;
			m5 = (uint)m.Msg;
			if (m5 == 1025)
			{
				GenerateCurve();
				return;
			}
			if (m5 == 1026)
			{
				RaiseSelectionChanged();
				return;
			}
			// All other messages must reach the base handler, or normal control behaviour such as
			// painting and input would stop.
			base.WndProc(ref m);
		}

		#endregion

		#region private fields

		/// <summary>
		/// Backing field for Curve.
		/// </summary>
		private ForwardCurve forwardCurve;
		private ForwardCurveSegment curveSegment;

		private beeSuperGrid superGrid;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem dayMenuItem;
		private ToolStripMenuItem deleteMenuItem;
		private ToolStripMenuItem exportMenuItem;
		private ToolStripMenuItem fiveMinuteMenuItem;

		/// <summary>
		/// Shared state holding the context, the spot price, the window handle and two of the
		/// context menu items.
		/// </summary>
		private ctlForwardTest.ForwardTestOptions forwardTestState;

		#endregion
	}
}
