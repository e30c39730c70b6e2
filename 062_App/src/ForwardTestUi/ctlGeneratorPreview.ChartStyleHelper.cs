/*
 * Drives a WinForms Chart whose two series, two X-axis strip lines and titles are all reached
 * through a shared PreviewState object (previewModel). The constructor builds the chart, forces
 * the window handle, records the creating thread's id and caches the series and strip lines by
 * index. Later code relies on that cached state. Property setters store their value and then
 * redraw through RebindSeries or the Bind methods. RefreshChartLayout moves itself onto the UI
 * thread, then hides both series and pushes both strip lines out of view. An index is guarded by
 * lock(this), and refresh subscribers are updated with a lock-free compare-and-swap.
 */
namespace ForwardTestUi
{
	internal sealed partial class ChartStyleHelper : global::System.Windows.Forms.UserControl
	{
		private global::System.Windows.Forms.Control hostControl;
		private bool _ready;
		private int _lastIndex;
		/// <summary>
		/// Starts as NaN in the constructor, not zero, so any test on it must use double.IsNaN
		/// rather than equality.
		/// </summary>
		private double _lastValue;
		private global::System.Windows.Forms.DataVisualization.Charting.Series priceSeries;
		/// <summary>
		/// Managed thread id captured in the constructor just after the handle exists;
		/// RefreshChartLayout compares the calling thread against it to decide whether to marshal.
		/// </summary>
		private int uiThreadId;
		/// <summary>
		/// Backs ExpirySelections; the similarly named field below backs SelectedExpirySelections,
		/// and the two lists are independent.
		/// </summary>
		private global::System.Collections.Generic.List<global::DataFeed.OptionChainTradingClassExpirySelection> _expirySelections;
		private global::System.Collections.Generic.List<global::DataFeed.OptionChainTradingClassExpirySelection> expirySelections;
		private global::ForwardTestUi.ChartMode _previewState;
		private int _decimalPlaces;
		private global::beeUI.CrossHairHelper _crossHairHelper;
		/// <summary>
		/// Starts at -1 and is read and written only through GetIndex and SetIndex, which share the
		/// instance lock.
		/// </summary>
		private int _index;
		/// <summary>
		/// Cached in the constructor from the first chart area's axis; RefreshChartLayout saves its
		/// offset into _minOffset before moving it off-screen.
		/// </summary>
		private global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine;
		private global::System.DateTime selectedDate;
		private global::System.DateTime _maxDate;
		/// <summary>
		/// Starts at negative infinity and receives stripLine's IntervalOffset each time
		/// RefreshChartLayout runs.
		/// </summary>
		private double _minOffset;
		/// <summary>
		/// Multicast delegate changed only through the compare-and-swap loops in AddRefreshHandler
		/// and RemoveRefreshHandler.
		/// </summary>
		private global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler _refreshHandler;
		private global::System.ComponentModel.IContainer _components;
		private global::System.Windows.Forms.DataVisualization.Charting.Chart chart;
		private global::DevComponents.DotNetBar.PanelEx _panel;
		private static bool _initialized;
		/// <summary>
		/// Created first in the constructor, because every later constructor step and most
		/// accessors dereference it for Index, IsActive, Strip, Spread, ChartSeries and SaveDialog.
		/// </summary>
		private global::IxroLio.WhatIf.Resources.ctlGeneratorPreview.PreviewState previewModel;
		private static readonly global::System.Array _axisNames;
		private static readonly global::System.Array _seriesNames;
		private static readonly global::System.Array _titleNames;

		/// <summary>
		/// Win32 call that returns the handle of the window with keyboard focus on the calling
		/// thread's message queue, or zero if none.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern global::System.IntPtr GetFocus();

		/// <summary>
		/// Locks the control instance, so reads here are ordered against SetIndex and against
		/// GetPreviewFlag and SetPreviewFlag, which take the same monitor.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		private int GetIndex()
		{
			lock (this)
			{
				return this._index;
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private void SetIndex(int p)
		{
			lock (this)
			{
				this._index = p;
			}
		}

		/// <summary>
		/// Reads previewModel.Index under the same monitor as _index, so the two indices never
		/// change while the other is being accessed.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		private int GetPreviewFlag()
		{
			lock (this)
			{
				return this.previewModel.Index;
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private void SetPreviewFlag(int p)
		{
			lock (this)
			{
				this.previewModel.Index = p;
			}
		}

		/// <summary>
		/// Browsable(false) plus Hidden keeps this out of the property grid and out of
		/// designer-generated code. Assignment goes through BindGeneratorCurve, so what the getter
		/// returns afterwards depends on that method.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::IxroLio.WhatIf.GeneratorCurve Curve
		{
			get
			{
				return this.previewModel.Generator;
			}
			set
			{
				this.BindGeneratorCurve(value);
			}
		}

		/// <summary>
		/// Same pattern as Curve: reads previewModel.Forward, while assignment is handed to
		/// BindForwardCurve.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::IxroLio.WhatIf.ForwardCurve ForwardCurve
		{
			get
			{
				return this.previewModel.Forward;
			}
			set
			{
				this.BindForwardCurve(value);
			}
		}

		/// <summary>
		/// Every assignment, even of the same list reference, triggers RebindSeries; changing the
		/// list's contents in place does not redraw.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::System.Collections.Generic.List<global::DataFeed.OptionChainTradingClassExpirySelection> ExpirySelections
		{
			get
			{
				return this._expirySelections;
			}
			set
			{
				this._expirySelections = value;
				this.RebindSeries();
			}
		}

		/// <summary>
		/// Backs the field without an underscore; like ExpirySelections, only reassignment redraws.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public global::System.Collections.Generic.List<global::DataFeed.OptionChainTradingClassExpirySelection> SelectedExpirySelections
		{
			get
			{
				return this.expirySelections;
			}
			set
			{
				this.expirySelections = value;
				this.RebindSeries();
			}
		}

		/// <summary>
		/// Storing a new mode redraws at once through RebindSeries.
		/// </summary>
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public global::ForwardTestUi.ChartMode PreviewStateProperty
		{
			get
			{
				return this._previewState;
			}
			set
			{
				this._previewState = value;
				this.RebindSeries();
			}
		}

		/// <summary>
		/// Defaults to true in the constructor. Only setting false has a side effect
		/// (ResetStripLine); setting true just stores the flag.
		/// </summary>
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public bool PreviewActive
		{
			get
			{
				return this.previewModel.IsActive;
			}
			set
			{
				this.previewModel.IsActive = value;
				if (!this.previewModel.IsActive)
				{
					this.ResetStripLine();
				}
			}
		}

		/// <summary>
		/// Defaults to 2; the setter only stores the value and triggers no redraw.
		/// </summary>
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public int DecimalPlaces
		{
			get
			{
				return this._decimalPlaces;
			}
			set
			{
				this._decimalPlaces = value;
			}
		}

		/// <summary>
		/// The marker date lives as an OLE Automation date in previewModel.Strip's IntervalOffset.
		/// </summary>
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public global::System.DateTime MarkerDate
		{
			get
			{
				if (this.previewModel.Strip != null)
				{
					return global::ForwardTestUi.ChartHelper.ConvertFromOADate(GetStripLineOffset<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(this.previewModel.Strip, 982, '΅'), 'Μ', 942);
				}
				// With no strip line the getter falls back to DateTime.MinValue, the same date the
				// constructor seeds into the strip.
				return global::System.DateTime.MinValue;
			}
			set
			{
				// Without a strip line the assignment is silently dropped.
				if (this.previewModel.Strip != null)
				{
					this.previewModel.Strip.IntervalOffset = global::IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetOADate(ref value, '˩', '˻');
				}
			}
		}

		/// <summary>
		/// Lock-free subscribe: it builds a combined delegate from a snapshot and installs it only
		/// if the field still holds that snapshot. If another thread swapped the field in between,
		/// CompareExchange returns the newer value, which differs from previous, so the loop
		/// retries against it and no subscription is lost.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public void AddRefreshHandler(global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler P_0)
		{
			global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler current = this._refreshHandler;
			global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler previous;
			do
			{
				previous = current;
				global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler combined = (global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler)global::ForwardTestUi.ControlHelpers.CombineDelegates<global::System.Delegate, global::System.Delegate>(previous, P_0, 755, 709);
				current = global::System.Threading.Interlocked.CompareExchange<global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler>(ref this._refreshHandler, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Mirror of AddRefreshHandler; the retry loop keeps concurrent removes and adds from
		/// overwriting each other.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public void RemoveRefreshHandler(global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler P_0)
		{
			global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler current = this._refreshHandler;
			global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler previous;
			do
			{
				previous = current;
				global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler remaining = (global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler)global::ForwardTestUi.ControlHelpers.RemoveDelegate<global::System.Delegate, global::System.Delegate>(previous, P_0, 'G', '2');
				current = global::System.Threading.Interlocked.CompareExchange<global::ForwardTestUi.ChartStyleHelper.DateSelectedHandler>(ref this._refreshHandler, remaining, previous);
			}
			while (current != previous);
		}

		public ChartStyleHelper()
		{
			this.previewModel = new global::IxroLio.WhatIf.Resources.ctlGeneratorPreview.PreviewState();
			// Sentinels: NaN for no value, -1 for no index, MinValue and MaxValue for open date
			// bounds, and negative infinity for no saved strip offset.
			this._lastValue = double.NaN;
			this.previewModel.Step = double.NaN;
			this._decimalPlaces = 2;
			this._index = -1;
			this.previewModel.Index = -1;
			this.previewModel.IsActive = true;
			this.selectedDate = global::System.DateTime.MinValue;
			this._maxDate = global::System.DateTime.MaxValue;
			this.previewModel.Date = global::System.DateTime.MinValue;
			this._minOffset = double.NegativeInfinity;
			this.previewModel.Spread = double.NegativeInfinity;
			this.previewModel.LineColor = ResolveColor(859, 'Ͱ');
			// Must run before the indexing below, which expects the chart to already hold its
			// series, areas and strip lines.
			this.InitializeChart();
			global::IxroLio.WhatIf.Resources.ctlGeneratorPreview.ShowControl<global::System.Windows.Forms.Control>(this, 825, 894);
			// Reading base.Handle also creates the handle if needed, so the constructing thread
			// owns the window before uiThreadId is recorded.
			if (!global::ForwardTestUi.ControlHelpers.IsControlReady<global::System.Windows.Forms.Control>(this, 'ϥ', 978))
			{
				this.CreateHandle();
			}
			global::System.IntPtr hr = base.Handle;
			this.uiThreadId = global::IxroLio.WhatIf.Resources.ctlForwardTest.GetManagedThreadId<global::System.Threading.Thread>(global::ForwardTestUi.ChartHelper.GetCurrentThread(112, '"'), '͂', '̸');
			global::IxroLio.WhatIf.Resources.ctlGeneratorPreview.RefreshChart<global::System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 'ɷ', 598);
			// Collection indexers throw ArgumentOutOfRangeException unless InitializeChart added
			// at least two series; series 0 goes to the model and series 1 is the price series.
			this.previewModel.ChartSeries = ((global::System.Collections.ObjectModel.Collection<global::System.Windows.Forms.DataVisualization.Charting.Series>)GetChartSeries<global::System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 'ʽ', 656))[0];
			this.priceSeries = ((global::System.Collections.ObjectModel.Collection<global::System.Windows.Forms.DataVisualization.Charting.Series>)GetChartSeries<global::System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 'o', 66))[1];
			this.stripLine = GetAxisStripLines<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.WhatIf.Resources.ctlForwardTest.GetChartAxis<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(((global::System.Collections.ObjectModel.Collection<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>)global::ForwardTestUi.ControlHelpers.GetChartAreas<global::System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 724, 693))[0], 'E', ' '), 887, 840)[0];
			// Needs at least two strip lines on the first area's X axis; index 1 is the marker
			// line behind MarkerDate.
			this.previewModel.Strip = this.chart.ChartAreas[0].AxisX.StripLines[1];
			// Seeds the marker so MarkerDate initially reads back as DateTime.MinValue.
			this.previewModel.Strip.IntervalOffset = global::System.DateTime.MinValue.ToOADate();
			this._crossHairHelper = new global::beeUI.CrossHairHelper();
			this.chart.MouseWheel += new global::System.Windows.Forms.MouseEventHandler(this.OnChartMouseWheel);
			// Runs last so colour changes reach the series and strip lines cached above.
			this.ApplyChartColors();
		}

		/// <summary>
		/// Setting both axis bounds to NaN returns them to automatic scaling.
		/// </summary>
		public void ResetZoom()
		{
			global::IxroLio.WhatIf.Resources.ctlForwardTest.SetAxisMinimum<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.WhatIf.Resources.ctlForwardTest.GetChartAxis<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(((global::System.Collections.ObjectModel.Collection<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>)global::ForwardTestUi.ControlHelpers.GetChartAreas<global::System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 954, 987))[0], 'ͭ', '̈'), double.NaN, 640, 'ˋ');
			global::IxroLio.WhatIf.Resources.ctlGeneratorPreview.SetAxisMaximum<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.WhatIf.Resources.ctlForwardTest.GetChartAxis<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(((global::System.Collections.ObjectModel.Collection<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>)global::ForwardTestUi.ControlHelpers.GetChartAreas<global::System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 837, 804))[0], 'U', '0'), double.NaN, 637, 553);
			// A view count of 0 discards the whole zoom history, not just the last step.
			this.chart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
			this.chart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
		}

		/// <summary>
		/// The file name joins a resolved prefix, the current time formatted with a resolved
		/// pattern, and a looked-up suffix. The dialog opens in the application's images folder.
		/// </summary>
		public void SaveChartImage()
		{
			string prefix = global::IxroLio.WhatIf.Resources.ctlGeneratorPreview.ResolveString(null, 7, 128550261);
			global::System.DateTime now = GetCurrentTime('ω', 'Ϭ');
			string fileName = global::ForwardTestUi.ChartHelper.ConcatenateStrings<string, string>(prefix, global::ForwardTestUi.ControlHelpers.FormatDateTime<string>(ref now, global::IxroLio.WhatIf.Resources.ctlGeneratorPreview.ResolveString(null, 1, 128550217), 937, 897), 196, 'ý');
			fileName = global::ForwardTestUi.ChartHelper.ConcatenateStrings<string, string>(fileName, LookupString(null, 979573904, 2), 22, '/');
			global::ForwardTestUi.ControlHelpers.SetInitialDirectory<global::System.Windows.Forms.FileDialog, string>(this.previewModel.SaveDialog, global::IxroLio.UI.Global.imagesFolder, 669, 726);
			SetDialogFileName<global::System.Windows.Forms.FileDialog, string>(this.previewModel.SaveDialog, fileName, 392, 'Ɲ');
			// Cancelling writes nothing; on OK the image is saved as PNG whatever extension the
			// user typed.
			if (this.previewModel.SaveDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK)
			{
				this.chart.SaveImage(this.previewModel.SaveDialog.FileName, global::System.Drawing.Imaging.ImageFormat.Png);
			}
		}

		public void PrintChart()
		{
			using (global::System.Drawing.Printing.PrintDocument printDocument = new global::System.Drawing.Printing.PrintDocument())
			{
				global::ForwardTestUi.ControlHelpers.SetLandscape<global::System.Drawing.Printing.PageSettings>(global::ForwardTestUi.ControlHelpers.GetDefaultPageSettings<global::System.Drawing.Printing.PrintDocument>(printDocument, 610, 'ȿ'), true, 306, 316);
				// The page handler is the PrintChart overload with the PrintPageEventHandler
				// signature, which draws each page.
				global::ForwardTestUi.ControlHelpers.AddPrintPageHandler<global::System.Drawing.Printing.PrintPageEventHandler, global::System.Drawing.Printing.PrintDocument>(printDocument, new global::System.Drawing.Printing.PrintPageEventHandler(this.PrintChart), 663, 'ʒ');
				using (global::System.Windows.Forms.PrintDialog printDialog = new global::System.Windows.Forms.PrintDialog())
				{
					SetPrintDocument<global::System.Windows.Forms.PrintDialog, global::System.Drawing.Printing.PrintDocument>(printDialog, printDocument, 563, 535);
					if (ShowCommonDialog<global::System.Windows.Forms.CommonDialog>(printDialog, 636, 'ɶ') == global::System.Windows.Forms.DialogResult.OK)
					{
						// PrintDocument.Print runs the page events before returning, so the using
						// blocks dispose the document only after printing has been spooled.
						printDialog.Document.Print();
					}
				}
			}
		}

		public void RefreshChartLayout()
		{
			// A disposed control is left alone, since its chart may already be gone.
			if (global::ForwardTestUi.ChartHelper.IsControlDisposed<global::System.Windows.Forms.Control>(this, 'Ś', 383))
			{
				return;
			}
			// Called off the UI thread, the method posts InvokeFirstAction to the control and
			// returns without touching the chart.
			if (this.uiThreadId != global::IxroLio.WhatIf.Resources.ctlForwardTest.GetManagedThreadId<global::System.Threading.Thread>(global::ForwardTestUi.ChartHelper.GetCurrentThread(352, 'Ĳ'), '-', 'W'))
			{
				InvokeOnControl<global::System.Windows.Forms.Control, global::System.Delegate>(this, new global::System.Windows.Forms.MethodInvoker(this.InvokeFirstAction), 'Ɠ', 386);
				return;
			}
			// Needs at least two chart titles; the second one gets a looked-up text and is made
			// visible.
			SetTitleText<string, global::System.Windows.Forms.DataVisualization.Charting.Title>(((global::System.Collections.ObjectModel.Collection<global::System.Windows.Forms.DataVisualization.Charting.Title>)global::IxroLio.WhatIf.Resources.ctlForwardTest.GetChartTitles<global::System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 652, 741))[1], LookupString(null, 979573913, 0), 'Š', 336);
			global::ForwardTestUi.ChartHelper.SetTitleVisible<global::System.Windows.Forms.DataVisualization.Charting.Title>(((global::System.Collections.ObjectModel.Collection<global::System.Windows.Forms.DataVisualization.Charting.Title>)global::IxroLio.WhatIf.Resources.ctlForwardTest.GetChartTitles<global::System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 89, 48))[1], true, 383, 'ą');
			// Both series are disabled rather than cleared, so their points stay attached to the
			// chart.
			if (this.priceSeries != null)
			{
				global::IxroLio.WhatIf.Resources.ctlForwardTest.SetSeriesEnabled<global::System.Windows.Forms.DataVisualization.Charting.Series>(this.priceSeries, false, 434, 468);
			}
			if (this.previewModel.ChartSeries != null)
			{
				global::IxroLio.WhatIf.Resources.ctlForwardTest.SetSeriesEnabled<global::System.Windows.Forms.DataVisualization.Charting.Series>(this.previewModel.ChartSeries, false, 418, 452);
			}
			// Each strip offset is saved before being set to negative infinity, which lies outside
			// any finite axis range, so the line is not drawn. For example, an offset of 45000.5
			// ends up in _minOffset (or in previewModel.Spread for the marker), and the strip then
			// holds negative infinity.
			if (this.stripLine != null)
			{
				this._minOffset = GetStripLineOffset<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(this.stripLine, 251, '¨');
				this.stripLine.IntervalOffset = double.NegativeInfinity;
			}
			if (this.previewModel.Strip != null)
			{
				// After this, MarkerDate converts negative infinity rather than the saved date,
				// which stays only in previewModel.Spread.
				this.previewModel.Spread = this.previewModel.Strip.IntervalOffset;
				this.previewModel.Strip.IntervalOffset = double.NegativeInfinity;
			}
			// Forces a repaint so the hidden series, moved strip lines and new title show at once.
			this.chart.Invalidate();
		}
	}
}
