/*
 * A user control that shows a title label and a progress bar inside a styled, bordered panel,
 * built by InitializeComponent when an instance is constructed. The rest of the class is static
 * generic helpers, each forwarding a single property read, property write or method call to the
 * object it is given. The static constructor calls TpoPriceStyleSettings.Ⴗ() before any instance
 * exists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace ChartDialogs
{
    internal sealed class ProgressPanel : UserControl
    {
        /// <summary>
        /// Exposed so owners can drive progress; InitializeComponent sets it to 50.
        /// </summary>
        internal ProgressBarX ProgressBar;
        /// <summary>
        /// Holds the layout panel, body panel, title label and components container built in
        /// InitializeComponent.
        /// </summary>
        private DoubleInputControl.ControlComponents ui;

        public ProgressPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once, before the first instance or static member is used, so this call always
        /// precedes every InitializeComponent.
        /// </summary>
        static ProgressPanel()
        {
            TpoPriceStyleSettings.Ⴗ();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, never on the finalizer path, and
            // only when a container was created.
            if (disposing && ui.Components != null)
            {
                ui.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Children are created and styled while layout is suspended, then resumed inner-first so
        /// the table lays out before the panel and the control.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressPanel));
            ui.LayoutPanel = new beeUI.beeTableLayoutPanel();
            ui.TitleLabel = new System.Windows.Forms.Label();
            ProgressBar = new ProgressBarX();
            ui.BodyPanel = new PanelEx();
            ui.LayoutPanel.SuspendLayout();
            ui.BodyPanel.SuspendLayout();
            SuspendLayout();
            // LayoutPanel
            miraFen.Forms.SubViews.ctlObjectPropertiesAlert.ႷႥ<Control>(ui.LayoutPanel, miraFen.Resources.ctlSidebarStrategy.Ⴄ(822, 843), 538, 'ȑ');
            resources.ApplyResources(ui.LayoutPanel, miraFen.frmSelectChartGroup.ႭႥ(838267290, null, 3));
            ChartDescriptor.AddControlToLayout<TableLayoutControlCollection, Control>(ObjectStyleEditor.GetControls<TableLayoutPanel>(ui.LayoutPanel, 384, 395), ui.TitleLabel, 1, 1, 221, '\u0088');
            ChartDescriptor.AddControlToLayout<TableLayoutControlCollection, Control>(ObjectStyleEditor.GetControls<TableLayoutPanel>(ui.LayoutPanel, 69, 78), ProgressBar, 1, 2, 173, 'ø');
            ui.LayoutPanel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267291, null, 2);
            // TitleLabel
            resources.ApplyResources(ui.TitleLabel, miraFen.frmSelectChartGroup.ႭႥ(838267264, null, 5));
            ui.TitleLabel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267269, null, 0);
            // ProgressBar
            ProgressBar.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(ProgressBar, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632144, 5, null));
            ProgressBar.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632146, 7, null);
            ObjectStyleEditor.SetItemStyle<BaseItemControl>(ProgressBar, eDotNetBarStyle.StyleManagerControlled, 561, 527);
            ProgressBar.Value = 50;
            // BodyPanel
            miraFen.Resources.beeAnalyzerDialogManager.Ⴐ<PanelEx>(ui.BodyPanel, ColorPickerPanel.PickDefaultColor(992, 906), 953, 1018);
            TpoPriceStyleSettings.ApplyPanelStyle<PanelEx>(ui.BodyPanel, eDotNetBarStyle.StyleManagerControlled, 'Ͻ', 983);
            ui.BodyPanel.Controls.Add(ui.LayoutPanel);
            PriceStyleSettingsPanel.SetPanelBackColor<PanelEx>(ui.BodyPanel, Color.Empty, 253, 'È');
            resources.ApplyResources(ui.BodyPanel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632151, 6, null));
            ui.BodyPanel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632146, 3, null);
            ui.BodyPanel.Style.Alignment = StringAlignment.Center;
            ui.BodyPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            ui.BodyPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            ui.BodyPanel.Style.Border = eBorderType.SingleLine;
            ui.BodyPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            ui.BodyPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            ui.BodyPanel.Style.GradientAngle = 90;
            // ProgressPanel
            resources.ApplyResources(this, MainForm.DecodeString(null, 1, 900949992, typeof(BacktestSettingsPanel)));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ui.BodyPanel);
            Name = VolumeOverlaySettingsPanel.DecodeString(typeof(ExpertSidebar), 1083451697, 7);
            ui.LayoutPanel.ResumeLayout(false);
            ui.LayoutPanel.PerformLayout();
            ui.BodyPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        internal static void SetControlSpan<T0, T1>(T0 table, T1 control, int span, int key, char salt)
            where T0 : TableLayoutPanel
            where T1 : Control
        {
            // The span counts columns from the control's own column in the table.
            table.SetColumnSpan(control, span);
        }

        internal static void SetNoRowsText<T0, T1>(T0 panel, T1 text, short key, short salt)
            where T0 : GridPanel
            where T1 : class
        {
            // The cast through object succeeds only when text is a string or null; any other
            // reference type throws InvalidCastException.
            panel.NoRowsText = (string)(object)text;
        }

        internal static StockChartDX.RenkoParameters.PriceSourceEnum GetPriceSource<T0>(T0 parameters, int key, short salt)
            where T0 : StockChartDX.RenkoParameters
        {
            return parameters.PriceSource;
        }

        internal static void ApplySelection<T0, T1>(T0 template, T1 selection, char key, int salt)
            where T0 : miraFen.ChartTemplate
            where T1 : DataFeed.ChartSelection
        {
            template.Selection = selection;
        }

        internal static void DisposeResult<T0>(T0 result, char key, char salt)
            where T0 : beeOptimizer.OptimizationResult
        {
            result.Dispose();
        }

        internal static void AddSymbolObject<T0, T1, T2>(T1 chart, int index, double value, int size, StockChartDX.ObjectType objectType, T0 name, T2 text, double width, unvell.D2DLib.D2DColor firstColor, unvell.D2DLib.D2DColor secondColor, unvell.D2DLib.D2DColor thirdColor, char key, short salt)
            where T0 : class
            where T1 : StockChartDX.StockChartControl
            where T2 : class
        {
            // Name and text go through the same cast to string, so both must be strings or null.
            chart.AddSymbolObjectExt(index, value, size, objectType, (string)(object)name, (string)(object)text, width, firstColor, secondColor, thirdColor);
        }

        internal static DataFeed.Side GetRequestSide<T0>(T0 order, short key, char salt)
            where T0 : DataFeed.RealMarketOrder
        {
            return order.RequestSide;
        }

        internal static DataFeed.IDataFeed SelectFeed<T0>(T0 selection, int key, char salt)
            where T0 : DataFeed.ChartSelection
        {
            object feed = DataFeed.DataManager.SelectDataFeed(selection);
            // Yields null when the selected feed does not implement IDataFeed, so callers must
            // check.
            return feed as DataFeed.IDataFeed;
        }

        /// <summary>
        /// Holds only fields and an empty constructor; every field stays null until its owner
        /// assigns it.
        /// </summary>
        internal sealed class FormControls
        {
            internal IContainer components;
            internal PanelEx Panel;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Label HeaderLabel;
            internal System.Windows.Forms.Label Caption;
            internal CheckBoxX EnableCheck;
            internal System.Windows.Forms.Label NoteLabel;
            internal ColorPickerButton ColorPicker;

            internal FormControls()
            {
            }
        }
    }
}
