/*
 * A WinForms user control that pairs a hidden chart panel with a read-only SuperGrid, whose data
 * and settings are kept in a PayoffSettingsPanel.LoadState held in gridContext. The constructor
 * creates gridContext first, because Portfolio and SelectedOption forward to it, and the grid
 * styling below works on its grid. It then makes sure the window handle exists before storing it,
 * styles the grid's selected cells, picks text colours from how light the canvas is, and applies
 * the font. Dispose releases gridContext's components and token source and drops the analysis
 * references.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using galdaLio.Analysis;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Nevron.Chart.WinForm;
using galdaLio.Portfolio;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using AnalysisMeasureType = galdaLio.Analysis.AnalysisMeasureType;

// ReSharper disable once CheckNamespace
namespace PortfolioCharts
{
	#region Visual Elements
	// ReSharper disable once InconsistentNaming
	internal sealed partial class AnalysisChartControl : UserControl
	{
		#region Member Variables
		/// <summary>
		/// Pairs the window handle with this control, so the control stays reachable while the
		/// handle is passed to native calls; it is set once, after the constructor has made sure
		/// the handle exists.
		/// </summary>
		private readonly HandleRef chartHandle;
		/// <summary>
		/// Starts out holding a null snapshot.
		/// </summary>
		private readonly ThreadSafeObject<AnalysisSnapshot> sharedState;
		private static readonly Color accentColor;
		private static readonly Color SecondaryColor;
		private static readonly Color FallbackColor;
		/// <summary>
		/// Cleared and set to null in Dispose; the null-conditional there covers the case where it
		/// was never assigned.
		/// </summary>
		private List<AnalysisPointData> analysisPoints;
		private OptionEvaluatorInput evaluatorInput;
		private Dictionary<string, OptionEvaluatorInput> evaluatorInputs;
		private Dictionary<string, OptionEvaluatorInput> optionInputsByName;
		private PayoffRange primaryPayoffRange;
		private PayoffRange secondaryPayoffRange;
		private PayoffRange tertiaryPayoffRange;

		private string analysisTitle;
		private List<AnalysisMeasureType> measureTypes;
		private FontData fontSettings;
		private Chart3DAxisInput axisInput;
		/// <summary>
		/// Backs the EvaluatorInput property, apart from SelectedOption, which reads and writes
		/// gridContext.EvaluatorInput, so the two can hold different inputs.
		/// </summary>
		private OptionEvaluatorInput evaluatorInput2;
		private PanelEx chartPanel;
		private beeTableLayoutPanel layoutPanel;
		private Label titleLabel;
		private Label statusLabel;
		private ButtonX actionButton;
		private NChartControl chartControl;
		/// <summary>
		/// Holds the grid, portfolio, selected input, strategy ranges, section texts, components
		/// and token source; the forwarding properties assume it is non-null.
		/// </summary>
		private PayoffSettingsPanel.LoadState gridContext;
		#endregion

		#region Property
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get => gridContext.Portfolio;
			set => gridContext.Portfolio = value;
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput SelectedOption
		{
			get => gridContext.EvaluatorInput;
			set => gridContext.EvaluatorInput = value;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput EvaluatorInput
		{
			get => evaluatorInput2;
			set => evaluatorInput2 = value;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<AnalysisMeasureType> MeasureTypes
		{
			get => measureTypes;
			set => measureTypes = value;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public FontData FontSettings
		{
			get => fontSettings;
			// Every assignment re-applies the grid font, even when the same value is set again.
			set
			{
				fontSettings = value;
				UpdateGridFont();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Chart3DAxisInput AxisInput
		{
			get => axisInput;
			set => axisInput = value;
		}
		#endregion


		public AnalysisChartControl()
		{
			// Created before any other step, since the lines below dereference gridContext and
			// gridContext.Grid.
			gridContext = new PayoffSettingsPanel.LoadState();
			sharedState = new ThreadSafeObject<AnalysisSnapshot>(null);

			// The inflection-point flag starts false and is a ThreadSafeBool, like the
			// ThreadSafeObject snapshot above.
			gridContext.HasInflectionPoint = new ThreadSafeBool(false);
			evaluatorInputs = new Dictionary<string, OptionEvaluatorInput>();
			optionInputsByName = new Dictionary<string, OptionEvaluatorInput>();
			gridContext.StrategyRanges = new Dictionary<string, PayoffRange>();
			gridContext.PositiveSection = string.Empty;
			gridContext.NegativeSection = string.Empty;
			analysisTitle = string.Empty;
			axisInput = Chart3DAxisInput.PayoffValue;

			InitializeComponent();

			// If CreateControl has not produced a handle, CreateHandle forces one, so the Handle
			// read for chartHandle refers to an existing window.
			CreateControl();
			if (!IsHandleCreated)
				CreateHandle();

			chartHandle = new HandleRef(this, Handle);
			// Replaces the field with the default output configuration on every construction.
			measureTypes = AnalysisPointData.LoadOutputsDefaultConfiguration();
			
			// The grid takes the control's font and is made view-only: no edits, no drag-drop, no
			// group-by row, no auto-sized columns, and a header click selects rather than sorts.
			gridContext.Grid.Font = Font;
			gridContext.Grid.PrimaryGrid.ReadOnly = true;
			gridContext.Grid.PrimaryGrid.AllowEdit = false;
			gridContext.Grid.PrimaryGrid.Expanded = true;
			gridContext.Grid.PrimaryGrid.UseAlternateRowStyle = true;
			gridContext.Grid.AllowDrop = false;
			gridContext.Grid.PrimaryGrid.GroupByRow.Visible = false;
			gridContext.Grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.None;
			gridContext.Grid.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.Select;

			// For each of the four selected states, plain and read-only, each with and without
			// mouse-over, the border is a solid 2-pixel line in the Metro base colour.
			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelected
						.BorderColor = new BorderColor(
										StyleManager
											.MetroColorGeneratorParameters
											.BaseColor);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelected
						.BorderPattern = new BorderPattern(
												LinePattern.Solid);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelected
						.BorderThickness = new Thickness(2);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelectedMouseOver
						.BorderColor = new BorderColor(
										StyleManager
											.MetroColorGeneratorParameters
											.BaseColor);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelectedMouseOver
						.BorderPattern = new BorderPattern(
												LinePattern.Solid);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelectedMouseOver
						.BorderThickness = new Thickness(2);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.Selected
						.BorderColor = new BorderColor(
										StyleManager
											.MetroColorGeneratorParameters
											.BaseColor);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.Selected
						.BorderPattern = new BorderPattern(
											LinePattern.Solid);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.Selected
						.BorderThickness = new Thickness(2);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.SelectedMouseOver
						.BorderColor = new BorderColor(
										StyleManager
											.MetroColorGeneratorParameters
											.BaseColor);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.SelectedMouseOver
						.BorderPattern = new BorderPattern(
											LinePattern.Solid);

			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.SelectedMouseOver
						.BorderThickness = new Thickness(2);

			// A chained assignment gives all eight background colours the canvas colour, so a
			// selected cell shows no fill and is marked only by its border.
			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelected
						.Background
						.Color1 =
			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelected
						.Background
						.Color2 =
			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelectedMouseOver
						.Background
						.Color1 = 
			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.ReadOnlySelectedMouseOver
						.Background
						.Color2 = 
			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.Selected
						.Background
						.Color1 =
			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.Selected
						.Background
						.Color2 =
			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.SelectedMouseOver
						.Background
						.Color1 =
			gridContext.Grid.DefaultVisualStyles
						.CellStyles
						.SelectedMouseOver
						.Background
						.Color2 = StyleManager.MetroColorGeneratorParameters.CanvasColor;


			chartPanel.Visible = false;
			Color colColorP, colColorN, colColorC;
			// A luminance above 127 counts as a light canvas and gets dark colours; 127 or below
			// gets light ones. For example, a luminance of 200 picks Green, Red and Black.
			var luminance = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();

			if (luminance > 127)
			{
				colColorP = Color.Green;
				colColorN = Color.Red;
				colColorC = Color.Black;
			}
			else
			{
				colColorP = Color.PaleGreen;
				colColorN = Color.Coral;
				colColorC = Color.White;
			}

			// Color.FromArgb(0, c) zeroes the alpha byte, so ToArgb holds only RGB, and "x6"
			// writes six lowercase hex digits; Color.Green becomes "008000" and Color.Red
			// "ff0000". This hex string fills the color tags and, in the positive text, is also
			// shown as the coloured word itself.
			gridContext.PositiveSection = string.Format("This section shows the points where <color=\"{0}\">max</color> and <color=\"{0}\">min</color> are. Max and min values are <color=\"{0}\">{0}</color>", Color.FromArgb(0, colColorP).ToArgb().ToString("x6"));
			gridContext.NegativeSection = string.Format("This section shows the relation between Spot <color=\"{0}\">points</color>, <color=\"{0}\">lines</color> and Date <color=\"{0}\">planes</color>. To rotate 3D Vision use left mouse drag. To scroll use mouse wheel", Color.FromArgb(0, colColorN).ToArgb().ToString("x6"));
			// Holds only the contrast colour's hex string, for example "000000" for Black on a
			// light canvas.
			analysisTitle = string.Format("{0}", Color.FromArgb(0, colColorC).ToArgb().ToString("x6"));

			// Called after the constructor sets the grid's Font above; the FontSettings setter
			// calls it as well.
			UpdateGridFont();
		}


		protected override void Dispose(bool disposing)
		{
			// Managed state is released only when disposing is true; base.Dispose runs in both
			// cases.
			if (disposing)
			{
				// Set to null after disposal, so a repeated Dispose call skips it.
				if (gridContext.Components != null) {
					gridContext.Components.Dispose();
					gridContext.Components = null;
				}

				// Cancellation Task
				if (gridContext.UpdateTokenSource != null) {
					gridContext.UpdateTokenSource.Dispose();
					gridContext.UpdateTokenSource = null;
				}


				analysisPoints?.Clear();
				analysisPoints = null;

				// References are cleared so the portfolio, inputs and ranges are not held by a
				// disposed control.
				gridContext.Portfolio = null;
				evaluatorInput = null;
				gridContext.EvaluatorInput = null;
				primaryPayoffRange = null;
				secondaryPayoffRange = null;
				tertiaryPayoffRange = null;
				gridContext.PortfolioRange = null;
			}

			base.Dispose(disposing);
		}
	}
	#endregion
}
