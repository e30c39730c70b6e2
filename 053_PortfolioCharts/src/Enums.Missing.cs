namespace PortfolioCharts
{
    // Enums the portfolio window's files use and no file holds, written from their uses.

    /// <summary>
    /// The mode SelectionDialog offers (Bull, Bear; Bear when nothing valid is chosen) and CsvImport
    /// starts from (Standard) before it takes the dialog's choice; CsvIMport.cs names the same enum
    /// ImportMode (its job's status is set from SelectionDialog.ReadSelectedMode).
    /// </summary>
    internal enum SimulationMode
    {
        Standard,
        Bull,
        Bear
    }

    /// <summary>
    /// The choice HedgeSettingsForm's selector carries: its items hold (ComboChoice)0 and
    /// (ComboChoice)1, and 1 is the fallback. No file names its members.
    /// </summary>
    internal enum ComboChoice
    {
    }

    internal sealed partial class OptionsDialog
    {
        /// <summary>The two modes OptionsDialog's combo offers (OptionsDialog.cs).</summary>
        internal enum ViewMode
        {
            ProcessAll,
            ProcessSelected
        }
    }

    internal sealed partial class PortfolioChartControl
    {
        /// <summary>
        /// The value a PortfolioChartControl label's Tag holds and the chart draws (PortfolioChartControl.cs
        /// tags the six labels in this order).
        /// </summary>
        internal enum ControlKind
        {
            BreakEven,
            Moneyness,
            Simulation,
            Outcome,
            OutcomePercent,
            Exposure
        }
    }

    internal sealed partial class ChartZoomPanel
    {
        /// <summary>
        /// The key each legend label's Tag holds and the visibility flags are stored under
        /// (ChartZoomPanel.Labels.cs reads the eight flags; ChartZoomPanel.Nested.cs's FlagHolder takes one);
        /// ordered as its twin ChartDashboardPart.LabelKey.
        /// </summary>
        internal enum ItemId
        {
            Long,
            Short,
            Call,
            Put,
            Underlying,
            OutOfTheMoney,
            AtTheMoney,
            InTheMoney
        }
    }
}
