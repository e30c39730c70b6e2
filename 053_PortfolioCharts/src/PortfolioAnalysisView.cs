/*
 * Hosts two child controls, a 3D simulation view and a payoff control, in tabs. Most properties
 * and toolbar commands are forwarded to these children, and a default is returned when a child is
 * absent. The constructor builds both children, styles the tab strip and loads font settings
 * shared by both; OpenChartSettings can replace these settings, and Dispose writes them back to
 * FontPath. A tab change posts a private window message to this control, and WndProc turns that
 * message into the Refreshed event, so subscribers run from the message loop after the tab switch
 * has been handled.
 */
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Tools.Forms;
using IxroLio.UI;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioAnalysisView : AbstractPartControl
	{
		#region Static Types

		/// <summary>
		/// Private message number one above WM_USER (0x0400); WndProc consumes it instead of
		/// passing it to the base class.
		/// </summary>
		private const int WM_TAB_CHANGED = 0x0401;

		private static string FontPath = $@"{ProductLocalPath}\{FontFilenameDefault}";

		#endregion

		#region Private Fields

		/// <summary>
		/// Font settings shared by both children; non-null after construction and written to
		/// FontPath on dispose.
		/// </summary>
		private beeUI.FontData _fontData;

		private PortfolioData _portfolio;

		private SimulationAnalysisView _anaPanel;

		private PayoffAnalysisControl _trape;

		#endregion

		#region Public Properties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get
			{
				return this._portfolio;
			}
			// Stores the value, then forwards it (null included) to each child that exists.
			set
			{
				var port = value as PortfolioData;
				this._portfolio = port;
				if (this._anaPanel != null)
					this._anaPanel.Portfolio = port;
				if (this._trape != null)
					this._trape.Portfolio = port;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType ViewType
		{
			get
			{
				// The first tab added reports the 3D view wherever it sits in the tab strip; any
				// other tab reports the grid view type.
				if (this.tabPortfolio.SelectedTab != this.portfolioPairsTabItem)
				{
					return IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType.ANALYSIS_SIMPLE_GRID;
				}

				return IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType.ANALYSIS_3D;
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public OptionEvaluatorInput ChartEvaluatorInput
		{
			get
			{
				return this._anaPanel != null ? this._anaPanel.EvaluatorInput : null;
			}
			set
			{
				if (this._anaPanel != null)
					this._anaPanel.EvaluatorInput = value;
			}
		}


		/// <summary>
		/// Maps to the simulation view's SecondaryEvaluatorInput; ChartEvaluatorInput is the
		/// property that maps to EvaluatorInput.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput PrimaryEvaluatorInput
		{
			get
			{
				return this._anaPanel != null ? this._anaPanel.SecondaryEvaluatorInput : null;
			}
			set
			{
				if (this._anaPanel != null)
					this._anaPanel.SecondaryEvaluatorInput = value;
			}
		}

		/// <summary>
		/// With no simulation view, the getter reports Vega and the setter drops the value.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AnalysisMeasureType MeasureType
		{
			get
			{
				return this._anaPanel != null ? this._anaPanel.MeasureType : AnalysisMeasureType.Vega;
			}
			set
			{
				if (this._anaPanel != null)
					this._anaPanel.MeasureType = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Chart3DTool ChartTool
		{
			get
			{
				return this._anaPanel != null ? this._anaPanel.ChartTool : Chart3DTool.Rotate;
			}
		}

		/// <summary>
		/// Backed by the simulation view's IsActive flag, and false when that view is absent.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool IsFixedScale
		{
			get
			{
				return this._anaPanel != null ? this._anaPanel.IsActive : false;
			}
			set
			{
				if (this._anaPanel != null)
					this._anaPanel.IsActive = value;
			}
		}

		/// <summary>
		/// Backed by the payoff control's SelectedOption; null, with writes ignored, when that
		/// control is absent.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput SecondaryEvaluatorInput
		{
			get
			{
				return this._trape != null ? this._trape.SelectedOption : null;
			}
			set
			{
				if (this._trape != null)
					this._trape.SelectedOption = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput SettingsEvaluatorInput
		{
			get
			{
				return this._trape != null ? this._trape.OptionInput : null;
			}
			set
			{
				if (this._trape != null)
					this._trape.OptionInput = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<AnalysisMeasureType> MeasureTypes
		{
			get
			{
				if (this._trape == null)
					return null;

				return this._trape.MeasureTypes;
			}
			set
			{
				if (this._trape != null)
					this._trape.MeasureTypes = value;
			}
		}

		#endregion

		#region Constructor

		public PortfolioAnalysisView()
		{
			// The designer panels must exist before the children can be added to
			// superTabControlPanel3 and portfolioPanelControl1.
			InitializeComponent();

			var simulationView = new SimulationAnalysisView();
			simulationView.Dock = DockStyle.Fill;
			_anaPanel = simulationView;
			superTabControlPanel3.Controls.Add(_anaPanel);

			var payoffControl = new PayoffAnalysisControl();
			payoffControl.Dock = DockStyle.Fill;
			_trape = payoffControl;
			portfolioPanelControl1.Controls.Add(_trape);

			// The tab strip background follows the current Metro canvas color, and the control-box
			// image is picked by whether GetColorLuminance on that color exceeds 127.
			var metroParameters = StyleManager.MetroColorGeneratorParameters;
			tabPortfolio.TabStripColor.Background.Colors = new Color[] { metroParameters.CanvasColor };

			metroParameters = StyleManager.MetroColorGeneratorParameters;
			tabPortfolio.TabStripColor.ControlBoxDefault.Image =
				SuspendedContextPair.GetColorLuminance(metroParameters.CanvasColor, (char)541, 592) > 127
					? HedgeSettingsForm.GetDefaultColor(54, 58)
					: ChartPartControl3.ResolveColor('N', 'w');

			// The first tab is selected before the handler is attached, so this initial selection
			// posts no WM_TAB_CHANGED.
			tabPortfolio.SelectedTabIndex = 0;
			tabPortfolio.SelectedTabChanged += tabPortfolio_SelectedTabChanged;

			// When loading returns null, a default FontData is used, so both children always
			// receive a settings object.
			_fontData = beeUI.FontData.LoadFromFile(FontPath);

			if (_fontData == null)
				_fontData = new beeUI.FontData();

			if (_anaPanel != null)
			{
				_anaPanel.FontSettings = _fontData;
			}

			if (_trape != null)
			{
				_trape.FontSettings = _fontData;
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Children are disposed before the designer components, and the current font settings
			// are saved so the next construction loads them from FontPath.
			if (disposing)
			{
				if (_anaPanel != null)
				{
					_anaPanel.Dispose();
					_anaPanel = null;
				}

				if (_trape != null)
				{
					_trape.Dispose();
				}
				_trape = null;

				if (components != null)
				{
					components.Dispose();
					components = null;
				}

				if (_fontData != null)
				{
					_fontData.SaveToFile(FontPath);
				}

				_portfolio = null;
			}

			base.Dispose(disposing);

		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_TAB_CHANGED)
			{
				// Refreshed is copied to a local so an unsubscribe between the null check and the
				// call cannot null it.
				EventHandler handler = Refreshed;
				if (handler != null)
					handler(this, EventArgs.Empty);
				return;
			}

			base.WndProc(ref m);
		}

		private void tabPortfolio_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			// PostMessage only queues the message and returns, so Refreshed fires later from
			// WndProc, after this tab-change handler has finished.
			PostMessage(HWND, WM_TAB_CHANGED, IntPtr.Zero, IntPtr.Zero);
		}

		#region Public Events

		public event EventHandler Refreshed;

		#endregion


		#region TOOLBAR

		public void OpenChartSettings()
		{
			if (_fontData == null)
				_fontData = new beeUI.FontData();

			// The axis choice starts from the payoff control's current value, or X when there is
			// no payoff control.
			beeUI.Chart3DAxisInput input = _trape == null ? beeUI.Chart3DAxisInput.X : _trape.AxisInput;

			// The font and the dialog are disposed when the block ends, whether or not the user
			// confirms.
			using (Font fnt = _fontData.CreateFont())
			using (var frm = new frmAnalysisChartSettings(fnt, input))
			{
				// Any result other than OK leaves the fonts and the axis unchanged.
				if (frm.ShowDialog() != DialogResult.OK)
					return;

				// A new FontData built from the dialog's font replaces the shared one and goes to
				// both children; only the payoff control takes the axis choice.
				_fontData = new beeUI.FontData(frm.Font);

				if (_anaPanel != null)
				{
					_anaPanel.FontSettings = _fontData;
				}

				if (_trape != null)
				{
					_trape.FontSettings = _fontData;
					_trape.AxisInput = frm.AxisInput;
				}
			}
		}

		/// <summary>
		/// Each toolbar method makes one call on one child and does nothing when that child is
		/// null; the last two act on the payoff control, the rest on the simulation view.
		/// </summary>
		public void ResetChartLayout()
		{
			_anaPanel?.ResetChartLayout();
		}

		public void SetProjection(PredefinedProjection mode)
		{
			_anaPanel?.ApplyProjection(mode);
		}

		public void RefreshChart()
		{
			_anaPanel?.ResetTools();
		}

		public void SetDragTool(NDragTool mode)
		{
			_anaPanel?.AddDragTool(mode);
		}

		public void ExpandChart()
		{
			_anaPanel?.UseTrackballTool();
		}

		public void CollapseChart()
		{
			_anaPanel?.UseZoomTool();
		}

		public void ShowChartLegend()
		{
			_anaPanel?.UseOffsetTool();
		}

		public void HideChartLegend()
		{
			_anaPanel?.ExportChartImage();
		}

		public void ResetSettingsView()
		{
			_trape?.RunAnalysis();
		}

		public void RefreshSettingsView()
		{
			_trape?.BuildExport();
		}

		#endregion
	}
}
