using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using galdaLio.Analysis;

namespace PremiumIntelligenceUi
{
    /// <summary>
    /// The analysis grid panel's fields, inputs, working state and column ids, which no file holds; written from the
    /// panel's pieces (its designer, constructor, strategy setter, grid and calculation code) and from the evaluator
    /// compound, which reads and sets the five inputs.
    /// </summary>
    internal sealed partial class AnalysisGridPanel
    {
        private beeSuperGrid superGrid;
        private Label statusLabel;
        private ProgressBarX progressBar;
        private CalcState calcState;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput PrimaryInput { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput SecondaryInput { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput TertiaryInput { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput VolatilityInput { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput ExtraInput { get; set; }

        /// <summary>
        /// A struct: the constructor sets Evaluations and Cancellation before InitializeComponent without creating it.
        /// Some pieces read a value under a second name: TokenSource is the Cancellation the constructor creates, Ⴍ the
        /// Evaluations holder the WndProc reads, Ⴐ the AnalysisData the grid was filled from, and BusyIndicator the
        /// ContainerPanel the designer builds hidden around the status label and progress bar.
        /// </summary>
        internal struct CalcState
        {
            internal PanelEx BackgroundPanel;
            internal PanelEx ContainerPanel;
            internal beeTableLayoutPanel LayoutPanel;
            internal List<AnalysisPointData> AnalysisData;
            internal ThreadSafeObject<List<AnalysisPointData>> Evaluations;
            internal CancellationTokenSource Cancellation;

            internal CancellationTokenSource TokenSource => Cancellation;
            internal ThreadSafeObject<List<AnalysisPointData>> Ⴍ => Evaluations;
            internal List<AnalysisPointData> Ⴐ => AnalysisData;
            internal PanelEx BusyIndicator => ContainerPanel;
        }

        internal enum ColumnId
        {
            UnderlyingPrice,
            Dates,
            Volatility,
            ExpectedVol,
            IntrinsicValues,
            ChangePercent,
            Charm,
            Color,
            Commitment,
            Days,
            Delta,
            Dte,
            Epsilon,
            ExpectedValue,
            Expiry,
            Gamma,
            Hours,
            IV,
            Lambda,
            Minutes,
            Moneyness,
            NewDelta,
            NewGamma,
            NewIV,
            NewOptionPrice,
            NewRho,
            NewTheta,
            NewVega,
            PnL,
            Probability,
            ProfitLoss,
            Rho,
            Speed,
            StockPrice,
            Theta,
            TimeValue,
            Ultima,
            ValueAtRisk,
            Vanna,
            Vega,
            Vera,
            Veta,
            Vomma,
            Zomma
        }
    }
}
