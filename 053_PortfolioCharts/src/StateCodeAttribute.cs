/*
 * Defines a non-inherited attribute that stores a single byte code and can be applied once to a
 * class, struct, method, interface or delegate. The same type also holds static helpers that each
 * forward one call to a library or application type: string formatting, a flag test-and-set,
 * chart, grid and control property reads and writes, JSON serialization and loading a bar series
 * from a file. The static constructor runs first, so `SimulationOptions.RegisterResourceResolver`
 * has been called before any helper executes. Each helper's generic constraint lets callers pass
 * any subtype of the required parameter type.
 */
namespace PortfolioCharts
{
    [MarkerAttribute()]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    sealed class StateCodeAttribute : global::System.Attribute
    {
        /// <summary>
        /// Assigned only in the constructor, so the code stays fixed for the attribute instance's
        /// lifetime.
        /// </summary>
        public readonly byte Code;
        public StateCodeAttribute(byte code)
        {
            this.Code = code;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        static StateCodeAttribute()
        {
            // The runtime runs this once, before the first static member access or instance
            // creation, which puts the resolver registration ahead of every helper below.
            SimulationOptions.RegisterResourceResolver();
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static string FormatText<T0, T1>(T1 format, T0 argument, char check1, char check2) where T1 : class
        {
            // Casting through object means `T1` must really be a string at run time, or an
            // InvalidCastException is thrown; `argument` is boxed to fill the single `{0}`-style
            // slot of the format.
            return global::System.String.Format((global::System.String) (object) format, argument);
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static bool AcquireFlag<T0>(T0 flag, bool expected, bool newValue, char check1, short check2) where T0 : global::calneVo.ThreadSafeBool
        {
            // The boolean result comes straight from `TestAndSet`, called with the expected and
            // new values in that order.
            return flag.TestAndSet(expected, newValue);
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static global::Nevron.Chart.NScaleConfigurator GetScaleConfigurator<T0>(T0 axis, int check1, int check2) where T0 : global::Nevron.Chart.NAxisBase
        {
            return axis.ScaleConfigurator;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static void SuspendControlLayout<T0>(T0 control, short check1, int check2) where T0 : global::System.Windows.Forms.Control
        {
            // WinForms expects each SuspendLayout to be paired with a later ResumeLayout on the
            // same control, or layout stays held back.
            control.SuspendLayout();
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static void SetHeaderRowHeight<T0>(T0 header, int height, int check1, short check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumnHeader
        {
            header.RowHeight = height;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static void InvalidateChart<T0>(T0 chart, short check1, short check2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Chart
        {
            // Invalidate only marks the chart for repainting; the drawing happens on a later paint
            // message, not during this call.
            chart.Invalidate();
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static string GetLabelText<T0>(T0 properties, int check1, char check2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            return properties.Label;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static void SetMinimumSize<T0>(T0 control, global::System.Drawing.Size size, int check1, short check2) where T0 : global::System.Windows.Forms.Control
        {
            // Setting MinimumSize on a WinForms control also enlarges its current Size when that
            // is smaller than the new minimum.
            control.MinimumSize = size;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static string GetPortfolioFileName<T0>(T0 portfolio, int check1, int check2) where T0 : global::galdaLio.Portfolio.PortfolioData
        {
            return portfolio.PortfolioFileName;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static global::System.Windows.Forms.RowStyle GetRowStyle<T0>(T0 rowStyles, int index, char check1, char check2) where T0 : global::System.Windows.Forms.TableLayoutRowStyleCollection
        {
            // The collection indexer throws ArgumentOutOfRangeException when `index` is negative
            // or not below the number of row styles.
            return rowStyles[index];
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static global::galdaLio.Portfolio.PortfolioSimulationTrendMode GetTrendMode<T0>(T0 parameters, int check1, int check2) where T0 : global::galdaLio.Portfolio.PortfolioSimulationParameters
        {
            return parameters.TrendMode;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static global::System.Drawing.Color GetCrossedUpBarColor<T0>(T0 template, short check1, short check2) where T0 : global::galdaLio.Strategies.PayoffChartTemplate
        {
            return template.CrossedUpBarColor;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static int GetSliderValue<T0>(T0 slider, int check1, int check2) where T0 : global::DevComponents.DotNetBar.Controls.Slider
        {
            return slider.Value;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static global::System.Windows.Forms.Cursor GetDefaultCursor(char check1, short check2)
        {
            // Returns the shared system cursor, not a new Cursor object.
            return global::System.Windows.Forms.Cursors.Default;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static void ConfigureDoubleInput<T0>(T0 input, double value, char check1, short check2) where T0 : global::DevComponents.Editors.DoubleInput
        {
            // The minimum is set before the value, and both get the same number, so the input ends
            // at its lowest allowed value. For example, 2.5 gives MinValue 2.5 and Value 2.5.
            input.MinValue = value;
            input.Value = value;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static void GetWorkflowElements<T0>(T0 item, ref global::IxroLio.Workflow.WorkflowCondition condition, ref global::IxroLio.Workflow.Executors.ExecWorkflowTextAndSound executor, char check1, int check2) where T0 : global::IxroLio.Workflow.WorkflowItem
        {
            // Both refs are passed on as out arguments, so whatever the caller held in them
            // beforehand is replaced by what GetItemElements assigns.
            global::IxroLio.Workflow.WorkflowItem.GetItemElements(item, out condition, out executor);
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static string SerializeToJson<T0>(T0 value, int check1, char check2)
        {
            // Uses Json.NET's default settings; a null `value` yields the text "null".
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridCell GetEditedCell<T0>(T0 args, char check1, int check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
        {
            return args.GridCell;
        }

        [global::System.Security.SecuritySafeCriticalAttribute]
        internal static global::DataFeed.BarSerieInterface LoadBarSerie<T0>(T0 fileName, short check1, short check2) where T0 : class
        {
            // The cast through object requires `fileName` to be a string at run time, or an
            // InvalidCastException is thrown; a null reference passes through to LoadFromFile
            // unchanged.
            return global::DataFeed.BarSerieInterface.LoadFromFile((string) (object) fileName);
        }
    }
}
