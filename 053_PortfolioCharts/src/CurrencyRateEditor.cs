/*
 * Edits the rate of one DbBloombergCurrencies item through two linked inputs: umntValue holds the
 * rate and dblRate holds its reciprocal, rounded to a number of places derived from a capped digit
 * count. Editing either input recomputes the other. The loading field must be true for either
 * handler to act, and each handler sets it to false while it writes the other input, so the
 * ValueChanged that this write raises returns at once instead of bouncing back. The currency
 * itself changes only when ApplyRate copies umntValue into Rate. The class also carries static
 * generic helpers, each forwarding to one member of its argument.
 */
using System;

using galdaLio.BloombergImport;

namespace PortfolioCharts
{
    sealed partial class CurrencyRateEditor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The edited currency. It stays null after the parameterless constructor, which makes
        /// ApplyRate do nothing.
        /// </summary>
        DbBloombergCurrencies item;

        /// <summary>
        /// Despite its name, true means the handlers may run. It is false only while one input is
        /// being set from the other.
        /// </summary>
        bool loading;

        static CurrencyRateEditor()
        {
            // A static constructor runs once, before the first instance is created or any static
            // member is used.
            ChartPartControl.AttachResourceResolver();
        }

        public DbBloombergCurrencies Currency
        {
            get { return item; }
            private set { item = value; }
        }

        internal CurrencyRateEditor()
        {
            loading = true;

            InitializeComponent();
        }

        public CurrencyRateEditor(DbBloombergCurrencies value)
        {
            loading = true;

            InitializeComponent();

            // double.Epsilon is the smallest positive double, so this constructor keeps both
            // inputs above zero, unlike the designer minimum of 0 that the parameterless
            // constructor keeps.
            umntValue.MinValue = double.Epsilon;
            dblRate.MinValue = double.Epsilon;

            Currency = value;

            if (null != value)
            {
                umntDescription.Text = PortfolioAnalysisControl.GetCurrency(value, 83, 124);

                lblInverseCurrency.Text = JsonRestSerializer.GetInverseCurrency(value, 227, 'Ü');

                // The inputs are filled only when this check on value.Rate passes. Otherwise both
                // keep the designer default of 1.
                if (IxroLio.Portfolio.Resources.Import.Ⴗ(value.Rate, 791, '̢'))
                {
                    loading = false;

                    umntValue.Value = value.Rate;

                    int len = PortfolioChartControl2.GetDigitCount(value.Rate, 430, 503);
                    if (len > 7) len = 7;
                    // The place count is capped at 7, so the reciprocal keeps at most 8 decimals.
                    // For example, a rate of 3 with any digit count of 7 or more gives
                    // Math.Round(0.333…, 8) = 0.33333333.
                    dblRate.Value = Math.Round(1 / value.Rate, len + 1);

                    loading = true;
                }
            }


            // Handlers are attached only after the initial values are set, so filling the inputs
            // above does not trigger cross-updates.
            umntValue.ValueChanged += new EventHandler(umntValue_ValueChanged);
            dblRate.ValueChanged += new EventHandler(dblRate_ValueChanged);
        }
       
        /// <summary>
        /// Only umntValue is written back, because dblRate is always derived from it or feeds it.
        /// Without this call, edits never reach the currency.
        /// </summary>
        public void ApplyRate()
        {
            if (null == item)
                return;

            item.Rate = umntValue.Value;
        }

        void umntValue_ValueChanged(object sender, EventArgs e)
        {
            // A false flag here means the change came from the other handler's write, so the
            // change is ignored.
            if (!loading)
                return;
            loading = false;

            try
            {
                double value;
                int len;

                value = umntValue.Value;
                len = PortfolioChartControl2.GetDigitCount(value, 936, 1009);
                if (len > 7)
                    len = 7;
                if (IxroLio.Portfolio.Resources.Import.Ⴗ(value, 652, 'ʹ'))
                    dblRate.Value = Math.Round(1 / value, len + 1);
            }
            finally
            {
                // The finally block restores the flag even if setting dblRate throws. Otherwise
                // both handlers would stay disabled.
                loading = true;
            }
        }

        void dblRate_ValueChanged(object sender, EventArgs e)
        {
            if (!loading)
                return;
            loading = false;

            try
            {
                double value;
                int len;
                value = dblRate.Value;
                len = PortfolioChartControl2.GetDigitCount(value, 436, 493);
                if (len > 7)
                    len = 7;
                // Same reciprocal rule as the other handler, applied in the opposite direction.
                // With a digit count of 9, capped to 7, a dblRate of 4 sets umntValue to 0.25.
                if (IxroLio.Portfolio.Resources.Import.Ⴗ(value, 1022, 'ϋ'))
                    umntValue.Value = Math.Round(1 / value, len + 1);
            }
            finally
            {
                loading = true;
            }
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0>(T0 cell, short code, char key) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GridColumn;
        }

        internal static void SetBackgroundFillStyle<T0, T1>(T1 background, T0 fillStyle, int code, char key) where T0 : Nevron.GraphicsCore.NFillStyle where T1 : Nevron.GraphicsCore.NBackgroundStyle
        {
            background.FillStyle = fillStyle;
        }

        internal static bool IsPointEmpty<T0>(T0 point, char key, short code) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPoint
        {
            return point.IsEmpty;
        }

        internal static System.Drawing.Printing.PageSettings GetDefaultPageSettings<T0>(T0 document, short code, int key) where T0 : System.Drawing.Printing.PrintDocument
        {
            return document.DefaultPageSettings;
        }

        internal static galdaLio.Underlyings.Underlying GetUnderlying<T0>(T0 etf, short code, short key) where T0 : galdaLio.Underlyings.UnderlyingETF
        {
            return etf.Underlying;
        }

        internal static void SetItemTag<T0, T1>(T1 item, T0 tag, short code, int key) where T1 : DevComponents.DotNetBar.BaseItem
        {
            item.Tag = tag;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.Series GetHitTestSeries<T0>(T0 result, short code, short key) where T0 : System.Windows.Forms.DataVisualization.Charting.HitTestResult
        {
            return result.Series;
        }

        internal static void SetReferenceUnderlying<T0, T1>(T0 parameters, T1 value, short code, short key) where T0 : galdaLio.Portfolio.PortfolioSimulationParameters where T1 : class
        {
            // The double cast through object throws InvalidCastException unless value is a string
            // or null.
            parameters.ReferenceUnderlying = (string)(object)value;
        }

        internal static void SetFinishButtonTabIndex<T0>(T0 wizard, int tabIndex, short code, short key) where T0 : DevComponents.DotNetBar.Wizard
        {
            wizard.FinishButtonTabIndex = tabIndex;
        }

        internal static void SetTextColorSchemePart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, char key, int code) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.TextColorSchemePart = part;
        }

        internal static System.Drawing.Color GetGreeksColor<T0>(T0 settings, short code, char key) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings
        {
            // The case is picked by (key ^ code) - 123. For example, code 0 with key '{' (123)
            // gives case 0, the background color, a result of 124 gives the delta color, and any
            // other result returns an empty Color.
            switch ((key ^ code) - 123)
            {
                case 0:
                    return settings.BackgroundBottomColor;
                case 1:
                    return settings.DeltaColor;
                default:
                    return default(System.Drawing.Color);
            }
        }

        internal static void ClearGridPanelSort<T0>(T0 panel, short code, char key) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ClearSort();
        }

        internal static void SetAnalysisPricePercent<T0>(T0 security, bool value, short code, char key) where T0 : galdaLio.Security
        {
            security.AnalysisPricePercent = value;
        }

        internal static void SetMarginsBackgroundColor<T0>(T0 settings, System.Drawing.Color color, short code, short key) where T0 : galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings
        {
            settings.BackgroundBottomColor = color;
        }

        internal static void SetGridColor<T0>(T0 template, System.Drawing.Color color, short code, char key) where T0 : galdaLio.Strategies.PayoffChartTemplate
        {
            template.GridColor = color;
        }

        internal static void InvalidateGridElement<T0>(T0 element, char key, short code) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            element.InvalidateRender();
        }

        internal static void SetSourceSecurityId<T0>(T0 operand, Guid id, char key, short code) where T0 : IxroLio.Workflow.WorkflowOperand
        {
            operand.SourceSecurityID = id;
        }

        internal static Guid GetWorkflowItemId<T0>(T0 workflowItem, char key, char code) where T0 : IxroLio.Workflow.WorkflowItem
        {
            return workflowItem.ID;
        }

        /// <summary>
        /// Holds a portfolio data reference and a grid reference together in internal fields.
        /// </summary>
        internal sealed class ControlReferences
        {
            internal galdaLio.Portfolio.PortfolioData portfolioData;
            internal beeUI.beeSuperGrid superGrid;
        }
    }
}
