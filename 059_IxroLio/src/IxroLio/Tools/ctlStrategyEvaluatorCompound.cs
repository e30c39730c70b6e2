/*
 * Hosts an option strategy analysis in three tabs: a 3D payoff chart that lives as long as the
 * control, and two grid views that exist only while their tab is selected. Switching tabs posts
 * private window messages to the control itself, and WndProc then builds the grid for the new tab,
 * restoring its inputs from stored settings, and disposes the grid of the old tab through a queue.
 * Public properties forward values to the child controls and also copy each value into one
 * StrategyEvaluatorSettings object. That object outlives the grids and is what GetSettings and
 * SetSettings exchange. The chart font is loaded from a file at construction and saved back to it
 * on disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Concurrent;
using beeUI;
using calneVo;
using galdaLio.Analysis;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;
using PremiumIntelligenceUi;

namespace IxroLio.Tools
{
	/// <summary>
	///     Represents the GUI component that performs the option strategy analysis.
	/// </summary>
	public partial class ctlStrategyEvaluatorCompound : IxroLio.UI.AbstractPartControl
	{
		#region Message definition

		/// <summary>
		/// Private message numbers just above WM_USER (1024), so they cannot collide with system
		/// messages; they are posted to this control's own handle and handled in WndProc.
		/// </summary>
		private const int CreateGridViewMessage = 1025;
		private const int CreateSimpleGridViewMessage = 1026;
		private const int DisposePendingControlsMessage = 1027;

		#endregion

		#region Fields definition

		/// <summary>
		/// Full path of the file that holds the chart font, built once in the static constructor
		/// and used by both the constructor (load) and Dispose (save).
		/// </summary>
		private static readonly string stringFontFile;

		private IContainer components = null;
		/// <summary>
		/// Grid controls already detached from the UI that are waiting to be disposed when
		/// DisposePendingControlsMessage is handled; FreeGridView and FreeSimpleGridView fill it
		/// and WndProc drains it.
		/// </summary>
		private ConcurrentQueue<Control> m_pendingControls;
		private FontData m_fontData;
		/// <summary>
		/// Axis input handed to each new simple grid and to the settings dialog; it is replaced
		/// only when that dialog is confirmed.
		/// </summary>
		private Chart3DAxisInput m_axisInput;
		/// <summary>
		/// Persistent copy of all view inputs; once set, every property setter writes into it, and
		/// it supplies the inputs whenever a grid view is rebuilt.
		/// </summary>
		private StrategyEvaluatorSettings m_settings;

		private PanelEx PanelExSuperTabControl;
		private SuperTabControl SuperTabControlStrategyView;
		private SuperTabControlPanel SuperTabControlPanelTabPage;
		private SuperTabControlPanel SuperTabControlPanelGrid;
		private SuperTabControlPanel SuperTabControlPanelStrategyView;
		private PayoffChartPanel ChartControl;
		/// <summary>
		/// Null whenever the Grid tab is not selected; every member that uses it checks for null
		/// first.
		/// </summary>
		private AnalysisGridPanel GridControl;
		/// <summary>
		/// Null whenever the Simple Grid tab is not selected; created and released the same way as
		/// GridControl.
		/// </summary>
		private AnalysisExportControl SimpleGridControl;
		private SuperTabItem ChartTabItem;
		private SuperTabItem GridTabItem;
		private SuperTabItem SimpleGridTabItem;

		#endregion

		#region Event and delegate definition

		/// <summary>
		///     Fires when the current view is changed.
		/// </summary>
		public event EventHandler OnViewChanged;

		#endregion

		#region Properties definition

		/// <summary>
		///		Gets or sets the analysed strategy.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override StrategyContext Strategy
		{
			get
			{
				return strategy;
			}
			// Stores the strategy and passes it to whichever views exist; a grid created later
			// receives it from the strategy field in WndProc.
			set
			{
				strategy = value;
				ChartControl.Strategy = value;

				if (GridControl != null)
					GridControl.Strategy = value;

				if (SimpleGridControl != null)
					SimpleGridControl.Strategy = value;
			}
		}
		/// <summary>
		///		Gets the current analysis view.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public StrategyAnalysisView CurrentView { get; private set; }
		/// <summary>
		///		Gets or sets the font used by the charts.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public FontData ChartsFontData
		{
			get
			{
				return m_fontData;
			}
			// The chart is redrawn at once with the new font; the value is also what Dispose saves
			// to the font file.
			set
			{
				m_fontData = value;
				ChartControl.ChartFont = value;
				ChartControl.RefreshChart();

				if (SimpleGridControl != null)
					SimpleGridControl.FontSettings = value;
			}
		}
		/// <summary>
		/// Like the other input properties below, the getter reads from the child control and the
		/// setter writes to it and to m_settings when that object exists.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput XInput
		{
			get
			{
				return ChartControl.EvaluatorInput;
			}
			set
			{
				ChartControl.EvaluatorInput = value;

				if (m_settings != null)
					m_settings.XInput = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput ZInput
		{
			get
			{
				return ChartControl.SecondEvaluatorInput;
			}
			set
			{
				ChartControl.SecondEvaluatorInput = value;

				if (m_settings != null)
					m_settings.ZInput = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AnalysisMeasureType OutputMeasure
		{
			get
			{
				return ChartControl.MeasureType;
			}
			set
			{
				ChartControl.MeasureType = value;

				if (m_settings != null)
					m_settings.OutputMeasure = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Chart3DTool CurrentTool
		{
			get
			{
				return ChartControl.ChartTool;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool RedrawEnabled
		{
			get
			{
				return ChartControl.IsEnabled;
			}
			set
			{
				ChartControl.IsEnabled = value;

				if (m_settings != null)
					m_settings.RedrawEnabled = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool LockedInfoPanel
		{
			get
			{
				return ChartControl.IsLocked;
			}
			set
			{
				ChartControl.IsLocked = value;

				if (m_settings != null)
					m_settings.LockedInfoPanel = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput GridUnderlyingInput
		{
			// Returns null while the Grid tab is not selected, because the grid control does not
			// exist then.
			get
			{
				if (GridControl == null)
					return null;

				return GridControl.PrimaryInput;
			}
			set
			{
				// With no grid present the value survives only in m_settings and is reapplied when
				// the grid is next created.
				if (GridControl != null)
					GridControl.PrimaryInput = value;

				if (m_settings != null)
					m_settings.GridUnderlyingInput = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput GridTimeInput
		{
			get
			{
				if (GridControl == null)
					return null;

				return GridControl.SecondaryInput;
			}
			set
			{
				if (GridControl != null)
					GridControl.SecondaryInput = value;

				if (m_settings != null)
					m_settings.GridTimeInput = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput GridVolatilityInput
		{
			get
			{
				if (GridControl == null)
					return null;

				return GridControl.TertiaryInput;
			}
			set
			{
				if (GridControl != null)
					GridControl.TertiaryInput = value;

				if (m_settings != null)
					m_settings.GridVolatilityInput = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput GridRiskFreeRateInput
		{
			get
			{
				if (GridControl == null)
					return null;

				return GridControl.VolatilityInput;
			}
			set
			{
				if (GridControl != null)
					GridControl.VolatilityInput = value;

				if (m_settings != null)
					m_settings.GridRiskFreeRateInput = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput GridForeignRiskFreeRateInput
		{
			get
			{
				if (GridControl == null)
					return null;

				return GridControl.ExtraInput;
			}
			set
			{
				if (GridControl != null)
					GridControl.ExtraInput = value;

				if (m_settings != null)
					m_settings.GridForeignRiskFreeRateInput = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput SimpleGrid_RowsInput
		{
			get
			{
				// Null while the Simple Grid tab is not selected.
				return SimpleGridControl?.EvaluatorInput;
			}
			set
			{
				if (SimpleGridControl != null)
					SimpleGridControl.EvaluatorInput = value;

				if (m_settings != null)
					m_settings.SimpleGrid_RowsInput = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput SimpleGrid_ColumnsInput
		{
			get
			{
				return SimpleGridControl?.SecondaryEvaluatorInput;
			}
			set
			{
				if (SimpleGridControl != null)
					SimpleGridControl.SecondaryEvaluatorInput = value;

				if (m_settings != null)
					m_settings.SimpleGrid_ColumnsInput = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public List<AnalysisMeasureType> SimpleGrid_SelectedOutputs
		{
			get
			{
				if (SimpleGridControl == null)
					return null;

				return SimpleGridControl.MeasureTypes;
			}
			// With no simple grid present, the list is kept only in m_settings until the view is
			// rebuilt.
			set
			{
				if (SimpleGridControl != null)
					SimpleGridControl.MeasureTypes = value;

				if (m_settings != null)
					m_settings.SimpleGrid_SelectedOutputs = value;
			}
		}
		#endregion

		#region Constructor and destructor definition

		/// <summary>
		///     Represents the empty constructor. For internal use only.
		/// </summary>
		public ctlStrategyEvaluatorCompound()
			: base()
		{
			// Must exist before any tab switch can free a grid, because FreeGridView enqueues into
			// it.
			m_pendingControls = new ConcurrentQueue<Control>();
			m_axisInput = (Chart3DAxisInput)1;

			// Creates the tab control, tab items and chart that the following lines configure, so
			// it has to run first.
			InitializeComponent();

			LongShortPremiumIntelligence.SerializationSupport.InitializeControl<Control>(this, 496, 'ǥ');
			// When the call returns false, CreateHandle gives the control a window handle, which
			// the messages later posted to HWND need as their target.
			if (!PremiumIntelligenceData.FocusIfReady(this, 293, 'Ķ')) CreateHandle();

			// The Simple Grid tab is shown only when the permission check returns true.
			SimpleGridTabItem.Visible = frmAnalysisChartSettings.HasUserPermission((UserPermissions)82, 489, 'Ǜ');

			SuperTabControlStrategyView.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.BaseColor };
			// Picks a control box colour that contrasts with the tab strip: a base colour whose
			// luminance is 200 gets black, one at 100 gets white.
			SuperTabControlStrategyView.TabStripColor.ControlBoxDefault.Image = (PremiumEntryList.GetColorLuminance(StyleManager.MetroColorGeneratorParameters.BaseColor, 701, 'ʝ') > 127) ? Color.Black : Color.White;

			SuperTabControlStrategyView.SelectedTabIndex = 0;

			// The loaded object is accepted only when it is a FontData; on any other result a
			// default FontData is used instead.
			object _obj = FontData.LoadFromFile(stringFontFile);
			m_fontData = _obj as FontData;

			if (m_fontData == null)
				m_fontData = new FontData();

			ChartControl.ChartFont = m_fontData;
			// m_settings is still null here, so GetSettings builds a fresh snapshot from the
			// chart's current inputs, with null grid inputs because no grid exists yet; from now
			// on every setter also writes into this object.
			_obj = GetSettings();
			m_settings = (StrategyEvaluatorSettings)_obj;
		}

		/// <summary>
		///     Provides clean-up code for all local resources.
		/// </summary>
		/// <remarks>
		///     You need to override this function when adding local resource release code.
		/// </remarks>
		protected override void Dispose(bool disposing)
		{
			// The grids are disposed and cleared here, and the current font is written back to the
			// file so the next instance loads it.
			if (disposing)
			{
				if (GridControl != null)
				{
					GridControl.Dispose();
					GridControl = null;
				}

				if (SimpleGridControl != null)
				{
					SimpleGridControl.Dispose();
					SimpleGridControl = null;
				}

				if (m_fontData != null)
				{
					m_fontData.SaveToFile(stringFontFile);
				}

				if (components != null)
				{
					components.Dispose();
					components = null;
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Message process definition

		/// <summary>
		///     Processes windows messages.
		/// </summary>
		/// <param name="m">Represents the message being processed.</param>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				// Ignored when a grid already exists, for example when two requests were posted
				// before the first was handled.
				case CreateGridViewMessage:
					if (GridControl != null)
						return;

					AnalysisGridPanel _grid = new AnalysisGridPanel();
					_grid.Dock = DockStyle.Fill;
					_grid.Strategy = strategy;
					GridControl = _grid;

					DpdCalculator.RefreshPart<IxroLio.UI.AbstractPartControl>(GridControl, 460, 442);
					// The grid panel stays empty until this point; the Grid tab shows the new
					// control from now on.
					SuperTabControlPanelGrid.Controls.Add(GridControl);

					// Without stored settings the new grid keeps its own default inputs.
					if (m_settings == null)
						return;

					// Each setter also writes the same value back into m_settings, which leaves it
					// unchanged.
					GridUnderlyingInput = m_settings.GridUnderlyingInput;
					GridTimeInput = m_settings.GridTimeInput;
					GridVolatilityInput = m_settings.GridVolatilityInput;
					GridRiskFreeRateInput = m_settings.GridRiskFreeRateInput;
					GridForeignRiskFreeRateInput = m_settings.GridForeignRiskFreeRateInput;
					return;

				case CreateSimpleGridViewMessage:
					if (SimpleGridControl != null)
						return;

					AnalysisExportControl _simpleGrid = new AnalysisExportControl();
					_simpleGrid.Dock = DockStyle.Fill;
					_simpleGrid.Strategy = strategy;
					_simpleGrid.FontSettings = m_fontData;
					_simpleGrid.AxisInput = m_axisInput;
					SimpleGridControl = _simpleGrid;

					DpdCalculator.RefreshPart<IxroLio.UI.AbstractPartControl>(SimpleGridControl, 102, 16);
					// This panel is the one attached to the Simple Grid tab, despite its name.
					SuperTabControlPanelStrategyView.Controls.Add(SimpleGridControl);

					if (m_settings == null)
						return;

					SimpleGrid_RowsInput = m_settings.SimpleGrid_RowsInput;
					SimpleGrid_ColumnsInput = m_settings.SimpleGrid_ColumnsInput;
					SimpleGrid_SelectedOutputs = m_settings.SimpleGrid_SelectedOutputs;
					return;

				// Disposes every control queued by the free methods; this runs after the
				// tab-change handler that detached them has returned.
				case DisposePendingControlsMessage:
					Control _control;
					while (m_pendingControls.TryDequeue(out _control))
					{
						if (_control != null)
							_control.Dispose();
					}
					return;

				// Only the three private messages stop here; every other message goes to the base
				// handler.
				default:
					base.WndProc(ref m);
					break;
			}
		}
		#endregion

		#region AbstractPartControl methods overriding.

		/// <summary>
		///		Overriden. Basic recalculation.
		/// </summary>
		protected override void INT_AutoSize()
		{
			// Only the view on the selected tab is resized; hidden grids do not exist and need no
			// work.
			switch (GetSelectedViewIndex())
			{
				case 0:
					if (ChartControl != null)
						DpdCalculator.RefreshPart<IxroLio.UI.AbstractPartControl>(ChartControl, 56, 78);
					break;
				case 1:
					if (GridControl != null)
						DpdCalculator.RefreshPart<IxroLio.UI.AbstractPartControl>(GridControl, 56, 78);
					break;
				case 2:
					if (SimpleGridControl != null)
						SimpleGridControl.ImmediateAutoSize();
					break;
			}

			// Clears the base class flag so this auto-size is not repeated until it is requested
			// again.
			m_autoSize = false;
		}
		/// <summary>
		///		Overriden. Full redraw.
		/// </summary>
		protected override void INT_FullRedraw()
		{
			// As in INT_AutoSize, only the visible view is fully redrawn.
			switch (GetSelectedViewIndex())
			{
				case 0:
					if (ChartControl != null)
						ctlVolatilityCalculator.RedrawPart<IxroLio.UI.AbstractPartControl>(ChartControl, 717, 646);
					break;
				case 1:
					if (GridControl != null)
						ctlVolatilityCalculator.RedrawPart<IxroLio.UI.AbstractPartControl>(GridControl, 614, 557);
					break;
				case 2:
					if (SimpleGridControl != null)
						SimpleGridControl.FullRedraw();
					break;
			}

			// Marks the pending full redraw as done in the base class.
			m_fullRedrawRequired = false;
		}
		/// <summary>
		///		Overriden. Invalidates the graph to redraw menus only.
		/// </summary>
		protected override void INT_Redraw()
		{
			// Light redraw of the visible view only; unlike the other two methods, this one clears
			// no flag.
			switch (GetSelectedViewIndex())
			{
				case 0:
					if (ChartControl != null)
						DpdCalculator.RefreshPart<IxroLio.UI.AbstractPartControl>(ChartControl, 647, 752);
					break;
				case 1:
					if (GridControl != null)
						DpdCalculator.RefreshPart<IxroLio.UI.AbstractPartControl>(GridControl, 996, 915);
					break;
				case 2:
					SimpleGridControl?.FastRedraw();
					break;
			}
		}
		#endregion

		#region Non-overriden Methods

		#region View methods

		/// <summary>
		///		Recalculates the grid view.
		/// </summary>
		public void GridCalculate(bool suppressWarnings)
		{
			// Does nothing while the Grid tab is not selected.
			GridControl?.RunEvaluation(suppressWarnings);
		}

		private void RequestGridView()
		{
			// Once disposal has begun no creation message is posted, so WndProc is never asked to
			// build a grid for a dying control.
			if (IsDisposed || Disposing)
				return;

			// The grid is created later, when WndProc handles this message, and not inside the
			// tab-change event.
			beeUI.UIExtensions.PostMessage(HWND, (uint)CreateGridViewMessage, IntPtr.Zero, IntPtr.Zero);
		}

		private void RequestSimpleGridView()
		{
			if (IsDisposed || Disposing)
				return;

			beeUI.UIExtensions.PostMessage(HWND, (uint)CreateSimpleGridViewMessage, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Detaches the grid and clears the field at once, so every null check treats the view as
		/// gone, while the actual Dispose is deferred through the queue and a posted message.
		/// </summary>
		private void FreeGridView()
		{
			if (GridControl == null)
				return;

			if (GridControl.Parent != null)
				GridControl.Parent.Controls.Remove(GridControl);

			Control _control = GridControl;
			GridControl = null;

			m_pendingControls.Enqueue(_control);
			beeUI.UIExtensions.PostMessage(HWND, (uint)DisposePendingControlsMessage, IntPtr.Zero, IntPtr.Zero);
		}

		private void FreeSimpleGridView()
		{
			if (SimpleGridControl == null)
				return;

			if (SimpleGridControl.Parent != null)
				SimpleGridControl.Parent.Controls.Remove(SimpleGridControl);

			Control _control = SimpleGridControl;
			SimpleGridControl = null;

			m_pendingControls.Enqueue(_control);
			beeUI.UIExtensions.PostMessage(HWND, (uint)DisposePendingControlsMessage, IntPtr.Zero, IntPtr.Zero);
		}
		#endregion

		#region topDescription page

		/// <summary>
		/// Runs before the switch: it first requests creation of the view for the new tab, then
		/// frees the view of the tab being left. A missing new tab returns before anything is
		/// freed.
		/// </summary>
		private void SuperTabControlStrategyView_SelectedTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
		{
			if (e == null)
				return;

			if (e.NewValue == null)
				return;

			SuperTabItem _item = e.NewValue as SuperTabItem;
			if (_item == null)
				return;

			if (_item == GridTabItem)
				RequestGridView();

			if (_item == SimpleGridTabItem)
				RequestSimpleGridView();

			// A missing old tab, as on the first selection, leaves nothing to free.
			_item = e.OldValue as SuperTabItem;
			if (_item == null)
				return;

			if (_item == GridTabItem)
				FreeGridView();

			if (_item == SimpleGridTabItem)
				FreeSimpleGridView();
		}
		/// <summary>
		/// The returned index matches the numeric values of StrategyAnalysisView; any tab other
		/// than the two grid tabs, including none, counts as the chart (0).
		/// </summary>
		private int GetSelectedViewIndex()
		{
			SuperTabItem _tab = SuperTabControlStrategyView.SelectedTab;
			if (_tab == GridTabItem)
				return 1;
			if (_tab == SimpleGridTabItem)
				return 2;
			return 0;
		}
		/// <summary>
		/// Runs after the switch, so the selected tab already reflects the new view before
		/// listeners are notified.
		/// </summary>
		private void SuperTabControlStrategyView_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			// The view is chosen by the selected tab item: 1 is Grid, 2 is Simple Grid, and
			// anything else counts as Chart.
			switch (GetSelectedViewIndex())
			{
				case 1:
					this.CurrentView = StrategyAnalysisView.GRID;
					break;
				case 2:
					this.CurrentView = StrategyAnalysisView.SIMPLE_GRID;
					break;
				default:
					this.CurrentView = StrategyAnalysisView.CHART;
					break;
			}

			// Raised on every tab change, after CurrentView has been updated.
			OnViewChanged?.Invoke(this, EventArgs.Empty);
		}
		/// <summary>
		///		Resets the strategyView
		/// </summary>
		public void ResetView()
		{
			ChartControl?.ApplyDefaultLayout();
		}
		/// <summary>
		///		Sets the perspective for the chart.
		/// </summary>
		public void SetPerspective(PredefinedProjection perspective)
		{
			ChartControl?.SetProjection(perspective);
		}
		/// <summary>
		///		Resets the drag mode.
		/// </summary>
		public void ClearDragMode()
		{
			ChartControl?.ClearTool();
		}
		/// <summary>
		///		Sets the specified drag tool.
		/// </summary>
		public void SetDragTool(NDragTool tool)
		{
			ChartControl?.SetDragTool(tool);
		}
		/// <summary>
		///		Sets the rotation tool.
		/// </summary>
		public void SetRotateTool()
		{
			ChartControl?.UseTrackballTool();
		}
		/// <summary>
		///		Sets the zooming tool.
		/// </summary>
		public void SetZoomTool()
		{
			ChartControl?.UseZoomTool();
		}
		/// <summary>
		///		Sets the panning tool.
		/// </summary>
		public void SetPanTool()
		{
			ChartControl?.UseOffsetTool();
		}
		/// <summary>
		///		Shows a label with underlying series name and x and z value.
		/// </summary>
		public void FindValues(double x, double z)
		{
			ChartControl?.EvaluatePayoff(x, z);
		}
		/// <summary>
		///		Saves the current chart as an image.
		/// </summary>
		public void SaveAsImage()
		{
			ChartControl?.SaveChartImage();
		}
		/// <summary>
		///		Chart font setup
		/// </summary>
		public void SetupChartsFont()
		{
			// Ensures a font exists to seed the dialog even if m_fontData was cleared.
			if (this.m_fontData == null)
				this.m_fontData = new FontData();

			// The temporary Font is disposed after the dialog closes; only the FontData built from
			// the dialog's choice is kept.
			using (Font _font = ctlMontecarlo.ResolveFont(m_fontData, 463, 471))
			{
				using (frmAnalysisChartSettings _dialog = new frmAnalysisChartSettings(_font, m_axisInput))
				{
					// On cancel, font and axis input stay as they were.
					if (_dialog.ShowDialog() == DialogResult.OK)
					{
						this.m_fontData = new FontData(_dialog.SelectedFont);
						this.m_axisInput = _dialog.XAxisInput;
						this.ChartControl.ChartFont = this.m_fontData;

						ChartControl.RefreshChart();

						// The simple grid is updated only when it exists; one built later receives
						// m_fontData and m_axisInput in WndProc.
						if (SimpleGridControl != null)
						{
							SimpleGridControl.FontSettings = this.m_fontData;
							SimpleGridControl.AxisInput = _dialog.XAxisInput;
						}
					}
				}
			}
		}
		#endregion

		#region simpleGridTab page

		/// <summary>
		///		Calculate simple grid
		/// </summary>
		public void SimpleGridCalculate()
		{
			// Does nothing while the Simple Grid tab is not selected.
			if (SimpleGridControl == null)
				return;

			SimpleGridControl.RunAnalysis();
		}
		/// <summary>
		///		Export simple grid to Excel
		/// </summary>
		public void SimpleGridExportToExcel()
		{
			SimpleGridControl?.ExportReport();
		}
		/// <summary>
		///		Export simple grid to CSV
		/// </summary>
		public void SimpleGridExportToCSV()
		{
			SimpleGridControl?.ExportAnalysis();
		}
		#endregion

		#region Seriazation methods

		/// <summary>
		///		Gets the settings for this control.
		/// </summary>
		public StrategyEvaluatorSettings GetSettings()
		{
			// Before settings are stored, a new snapshot is built from the current property
			// values; after that, the stored object itself is returned, so changes a caller makes
			// to it act on this control's settings.
			if (m_settings == null)
			{
				return new StrategyEvaluatorSettings()
				{
					XInput = XInput,
					ZInput = ZInput,
					OutputMeasure = OutputMeasure,
					RedrawEnabled = RedrawEnabled,
					LockedInfoPanel = LockedInfoPanel,
					GridUnderlyingInput = GridUnderlyingInput,
					GridTimeInput = GridTimeInput,
					GridVolatilityInput = GridVolatilityInput,
					GridRiskFreeRateInput = GridRiskFreeRateInput,
					GridForeignRiskFreeRateInput = GridForeignRiskFreeRateInput,
					SimpleGrid_RowsInput = SimpleGrid_RowsInput,
					SimpleGrid_ColumnsInput = SimpleGrid_ColumnsInput,
					SimpleGrid_SelectedOutputs = SimpleGrid_SelectedOutputs
				};
			}

			return m_settings;
		}
		/// <summary>
		///		Sets the new control settings.
		/// </summary>
		public void SetSettings(StrategyEvaluatorSettings settings)
		{
			// A null argument is ignored and the current settings stay.
			if (settings == null)
				return;

			// Stored before the assignments so that each setter's write-through targets the new
			// object.
			m_settings = settings;

			XInput = settings.XInput;
			ZInput = settings.ZInput;
			OutputMeasure = settings.OutputMeasure;
			RedrawEnabled = settings.RedrawEnabled;
			LockedInfoPanel = settings.LockedInfoPanel;
			// Grid inputs reach only grids that exist now; for the others they remain in
			// m_settings and are applied when WndProc creates the grid.
			GridUnderlyingInput = settings.GridUnderlyingInput;
			GridTimeInput = settings.GridTimeInput;
			GridVolatilityInput = settings.GridVolatilityInput;
			GridRiskFreeRateInput = settings.GridRiskFreeRateInput;
			GridForeignRiskFreeRateInput = settings.GridForeignRiskFreeRateInput;
			SimpleGrid_RowsInput = settings.SimpleGrid_RowsInput;
			SimpleGrid_ColumnsInput = settings.SimpleGrid_ColumnsInput;
			SimpleGrid_SelectedOutputs = settings.SimpleGrid_SelectedOutputs;
		}
		#endregion

		#endregion

		#region InitilizeComponent methods

		/// <summary>
		/// Builds the tab control with tabs in the order Chart, Grid, Simple Grid and wires both
		/// tab events; only the chart panel gets a child here, while both grid panels stay empty
		/// until WndProc fills them.
		/// </summary>
		private void InitializeComponent()
		{
			this.PanelExSuperTabControl = new DevComponents.DotNetBar.PanelEx();
			this.SuperTabControlStrategyView = new DevComponents.DotNetBar.SuperTabControl();
			this.SuperTabControlPanelTabPage = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.ChartControl = new PayoffChartPanel();
			this.ChartTabItem = new DevComponents.DotNetBar.SuperTabItem();
			this.SuperTabControlPanelGrid = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.GridTabItem = new DevComponents.DotNetBar.SuperTabItem();
			this.SimpleGridTabItem = new DevComponents.DotNetBar.SuperTabItem();
			this.SuperTabControlPanelStrategyView = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.PanelExSuperTabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SuperTabControlStrategyView)).BeginInit();
			this.SuperTabControlStrategyView.SuspendLayout();
			this.SuperTabControlPanelTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelExSuperTabControl
			// 
			this.PanelExSuperTabControl.CanvasColor = System.Drawing.Color.Empty;
			this.PanelExSuperTabControl.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			this.PanelExSuperTabControl.Controls.Add(this.SuperTabControlStrategyView);
			this.PanelExSuperTabControl.DisabledBackColor = System.Drawing.Color.Empty;
			this.PanelExSuperTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelExSuperTabControl.Location = new System.Drawing.Point(0, 0);
			this.PanelExSuperTabControl.Name = "PanelExSuperTabControl";
			this.PanelExSuperTabControl.Size = new System.Drawing.Size(1001, 563);
			this.PanelExSuperTabControl.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.PanelExSuperTabControl.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.PanelExSuperTabControl.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.PanelExSuperTabControl.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.PanelExSuperTabControl.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.PanelExSuperTabControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.PanelExSuperTabControl.Style.GradientAngle = 90;
			this.PanelExSuperTabControl.TabIndex = 0;
			// 
			// SuperTabControlStrategyView
			// 
			this.SuperTabControlStrategyView.ControlBox.CloseBox.Name = "";
			this.SuperTabControlStrategyView.ControlBox.MenuBox.Name = "";
			this.SuperTabControlStrategyView.ControlBox.Name = "";
			this.SuperTabControlStrategyView.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SuperTabControlStrategyView.ControlBox.MenuBox,
            this.SuperTabControlStrategyView.ControlBox.CloseBox});
			this.SuperTabControlStrategyView.Controls.Add(this.SuperTabControlPanelStrategyView);
			this.SuperTabControlStrategyView.Controls.Add(this.SuperTabControlPanelTabPage);
			this.SuperTabControlStrategyView.Controls.Add(this.SuperTabControlPanelGrid);
			this.SuperTabControlStrategyView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SuperTabControlStrategyView.Location = new System.Drawing.Point(0, 0);
			this.SuperTabControlStrategyView.Name = "SuperTabControlStrategyView";
			this.SuperTabControlStrategyView.ReorderTabsEnabled = true;
			this.SuperTabControlStrategyView.SelectedTabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.SuperTabControlStrategyView.SelectedTabIndex = 0;
			this.SuperTabControlStrategyView.Size = new System.Drawing.Size(1001, 563);
			this.SuperTabControlStrategyView.TabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SuperTabControlStrategyView.TabIndex = 0;
			this.SuperTabControlStrategyView.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ChartTabItem,
            this.GridTabItem,
            this.SimpleGridTabItem});
			this.SuperTabControlStrategyView.TabStyle = (DevComponents.DotNetBar.eSuperTabStyle)3;
			this.SuperTabControlStrategyView.SelectedTabChanging += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs>(this.SuperTabControlStrategyView_SelectedTabChanging);
			this.SuperTabControlStrategyView.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.SuperTabControlStrategyView_SelectedTabChanged);
			// 
			// SuperTabControlPanelTabPage
			// 
			this.SuperTabControlPanelTabPage.Controls.Add(this.ChartControl);
			this.SuperTabControlPanelTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SuperTabControlPanelTabPage.Location = new System.Drawing.Point(0, 25);
			this.SuperTabControlPanelTabPage.Name = "SuperTabControlPanelTabPage";
			this.SuperTabControlPanelTabPage.Size = new System.Drawing.Size(1001, 538);
			this.SuperTabControlPanelTabPage.TabIndex = 1;
			this.SuperTabControlPanelTabPage.TabItem = this.ChartTabItem;
			// 
			// ChartControl
			// 
			this.ChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ChartControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ChartControl.Location = new System.Drawing.Point(0, 0);
			this.ChartControl.Name = "SimpleGridControl";
			this.ChartControl.Size = new System.Drawing.Size(1001, 538);
			this.ChartControl.TabIndex = 0;
			// 
			// ChartTabItem
			// 
			this.ChartTabItem.AttachedControl = this.SuperTabControlPanelTabPage;
			this.ChartTabItem.GlobalItem = false;
			this.ChartTabItem.Name = "ChartTabItem";
			this.ChartTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
			this.ChartTabItem.Text = "Chart";
			// 
			// SuperTabControlPanelGrid
			// 
			this.SuperTabControlPanelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SuperTabControlPanelGrid.Location = new System.Drawing.Point(0, 25);
			this.SuperTabControlPanelGrid.Name = "SuperTabControlPanelGrid";
			this.SuperTabControlPanelGrid.Size = new System.Drawing.Size(1001, 538);
			this.SuperTabControlPanelGrid.TabIndex = 0;
			this.SuperTabControlPanelGrid.TabItem = this.GridTabItem;
			// 
			// GridTabItem
			// 
			this.GridTabItem.AttachedControl = this.SuperTabControlPanelGrid;
			this.GridTabItem.GlobalItem = false;
			this.GridTabItem.Name = "GridTabItem";
			this.GridTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
			this.GridTabItem.Text = "Grid";
			// 
			// SimpleGridTabItem
			// 
			this.SimpleGridTabItem.AttachedControl = this.SuperTabControlPanelStrategyView;
			this.SimpleGridTabItem.GlobalItem = false;
			this.SimpleGridTabItem.Name = "SimpleGridItem";
			this.SimpleGridTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
			this.SimpleGridTabItem.Text = "Simple Grid";
			// 
			// SuperTabControlPanelStrategyView
			// 
			this.SuperTabControlPanelStrategyView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SuperTabControlPanelStrategyView.Location = new System.Drawing.Point(0, 25);
			this.SuperTabControlPanelStrategyView.Name = "SuperTabControlPanelStrategyView";
			this.SuperTabControlPanelStrategyView.Size = new System.Drawing.Size(1001, 538);
			this.SuperTabControlPanelStrategyView.TabIndex = 0;
			this.SuperTabControlPanelStrategyView.TabItem = this.SimpleGridTabItem;
			// 
			// ctlOptionStrategyEvaluator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.PanelExSuperTabControl);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ctlOptionStrategyEvaluator";
			this.Size = new System.Drawing.Size(1001, 563);
			this.PanelExSuperTabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SuperTabControlStrategyView)).EndInit();
			this.SuperTabControlStrategyView.ResumeLayout(false);
			this.SuperTabControlPanelTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Static constructor
		/// <summary>
		///		Standard static constructor.
		/// </summary>
		static ctlStrategyEvaluatorCompound()
		{
			// Places the font file in the application data folder; the path is fixed for the life
			// of the process.
			stringFontFile = System.IO.Path.Combine(IxroLio.Tools.Properties.Resources.GetAppDataPath(168, 135), new string(new char[] { (char)102, (char)472, (char)373, (char)460, (char)306, (char)440, (char)514, (char)298, (char)435, (char)473, (char)467, (char)475, (char)298, (char)474, (char)526, (char)436, (char)435, (char)436, (char)515 }));
		}
		#endregion

		#region View enumerator definition

		/// <summary>
		///		Represents the current analysis view (for internal use only).
		/// </summary>
		public enum StrategyAnalysisView
		{
			/// <summary>
			///		Chart (3D) view.
			/// </summary>
			CHART = 0,
			/// <summary>
			///		Grid view.
			/// </summary>
			GRID = 1,
			/// <summary>
			///		Simple grid view.
			/// </summary>
			SIMPLE_GRID = 2
		}
		#endregion
	}
}
