using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Resources.Forms
{
    // The class the files name for these holders; no file held it. (The rename
    // form itself is PortfolioCharts.HistoryMeshDialog, whose designer names it "FormRenameStrategy".)
    internal static partial class FormRenameStrategy
    {
        /// <summary>The strategy a GridPartControl column panel shows (GridPartControl.ColumnPanelSetup.cs).</summary>
        internal sealed class ColumnRenameStrategy
        {
            public StrategyContext Context;
        }

        /// <summary>The ratio and limit RenameOptions keeps (RenameOptions.cs).</summary>
        internal sealed class RenameScale
        {
            public double Ratio;
            public double Limit;
        }

        /// <summary>
        /// PortfolioChartControl2's chart and series: its constructor creates the series map and
        /// the streaming flag, its designer (ctlMesh.InitializeComponent.cs) the chart and tool tip.
        /// Each field is typed by what the control's pieces assign to it or call on it.
        /// </summary>
        internal sealed class ChartHost
        {
            public Chart Chart;
            // The constructor's name for the designer's chart (nothing else sets it, and the constructor reads it).
            public Chart THEChart => Chart;
            public ToolTip ToolTip;
            public Series CallSeries;
            public Series PutSeries;
            public Series RiskSeries;
            public Series SummarySeries;
            public Series htcSeries;
            public Series bngDeltaOnTHESeries;
            public Dictionary<Series, Series> dictionaryOfSeriesRelation;
            public Color ExposureColor;
            public Color currColor;
            public Color m_chartBackGroundColor;
            public ThreadSafeBool m_streamingFormIsOn;
            // Cleared once a fill ends (PortfolioChartControl2.ChartPopulation.cs); no piece creates it, so it
            // starts cleared here.
            public ThreadSafeBool IsUpdating = new ThreadSafeBool(false);
            public Control activeControl;
        }
    

        /// <summary>
        /// SimulationAnalysisView's state (its ChartViewModel): the portfolio, the inputs and ranges
        /// of the analysis, the chart tool and mouse points, the measure, the computed points, and
        /// the message and progress controls its designer creates. Each member is typed by what
        /// the view's pieces assign to it or read from it (SimulationAnalysisView.cs wraps
        /// DataSource, the two evaluator inputs, MeasureType and ChartTool in properties).
        /// </summary>
        internal sealed class AxisSourceModel
        {
            public PortfolioData DataSource;
            public PortfolioData Portfolio;
            public PortfolioData at;
            public OptionEvaluatorInput EvaluatorInput;
            public OptionEvaluatorInput SecondaryEvaluatorInput;
            public OptionEvaluatorInput Input;
            public OptionEvaluatorInput SecondInput;
            public OptionEvaluatorInput HorizontalInput;
            public OptionEvaluatorInput DepthInput;
            public OptionEvaluatorInput XAxisInput;
            public OptionEvaluatorInput DepthAxisInput;
            public galdaLio.Analysis.PayoffRange HorizontalRange;
            public galdaLio.Analysis.PayoffRange VerticalRange;
            public galdaLio.Analysis.PayoffRange Ⴈ;
            public galdaLio.Analysis.PayoffRange Ⴅ;
            public AnalysisMeasureType MeasureType;
            public galdaLio.Analysis.AnalysisMeasureType ValueMeasure;
            public List<galdaLio.Analysis.AnalysisPointData> Points;
            public Chart3DTool ChartTool;
            public Chart3DTool Cursor;
            public Point Start;
            public Point CursorPosition;
            // Only tested for null (SimulationAnalysisView.Designer.cs); nothing pins its type.
            public object Settings;
            public Panel MessagePanel;
            public Label MessageLabel;
            public Label InfoLabel;
            public ProgressBarX ProgressBar;
            public ButtonX CancelButton;
        }
    }
}
