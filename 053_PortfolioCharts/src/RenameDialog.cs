/*
 * A small modal dialog for editing a name: a caption above a single text box, with OK and Cancel
 * buttons below. The constructor seeds the text box with the trimmed name, and Enter or Escape in
 * the box closes the form with OK or Cancel. The caller reads the edited text through GetNameText
 * once the form closes. The class also carries many static helpers that each read or write one
 * property, or attach one event handler, only when their two trailing key arguments satisfy a
 * fixed XOR test, and otherwise return a fixed fallback or do nothing. Two nested types only group
 * chart and layout controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using galdaLio.BloombergImport;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Tools;
using IxroLio.UI.Controls;
using IxroLio.Workflow;
using Nevron.Chart;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Forms;
using Legend = System.Windows.Forms.DataVisualization.Charting.Legend;
using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;
using Grid = System.Windows.Forms.DataVisualization.Charting.Grid;
using Font = System.Drawing.Font;
using Padding = System.Windows.Forms.Padding;

namespace PortfolioCharts
{
    internal sealed partial class RenameDialog : MetroForm
    {
        /// <summary>
        /// Filled only by designer-style code that adds components; Dispose releases it only when
        /// it is non-null.
        /// </summary>
        private IContainer components;
        private Label captionLabel;
        private TextBoxX nameTextBox;
        private ButtonX cancelButton;

        /// <summary>
        /// Must be created before InitializeComponent runs, because that method assigns the PanelControl,
        /// TableControl and ButtonControl fields on this object.
        /// </summary>
        private PortfolioChartControl3.LayoutControls layout;

        /// <summary>
        /// Reads the current text box content through a helper gated by the two numeric arguments;
        /// call it after the form closes, when the result is OK.
        /// </summary>
        [SpecialName]
        public string GetNameText()
        {
            return PortfolioAnalysisControl.GetControlText<Control>(nameTextBox, 330, 354);
        }

        /// <summary>
        /// Defaults to an empty name so Trim is safe when no argument is passed, but an explicit
        /// null would throw at the Trim calls.
        /// </summary>
        public RenameDialog(string name = "")
        {
            layout = new PortfolioChartControl3.LayoutControls();
            InitializeComponent();
            // Builds an icon file path from the current domain's base directory plus two looked-up
            // strings; the result is only a candidate until the next line checks it.
            string iconPath = PortfolioSettingsPanel2.CombinePaths<string, string, string>(PortfolioChartControl5.GetBaseDirectory<AppDomain>(BloombergUnderlyingFactory.GetCurrentDomain(556, 591), 980, 975), ctlGreeksHistogram.GetString(1, 205945748, 15), frmHedgeSettings.GetString(634196437, 7, 8, 12), 'ĩ', 317);
            // The icon is loaded only when the path check passes, so a missing file leaves the
            // default form icon instead of making Icon throw.
            if (HedgeSettingsForm.IsValidPath<string>(iconPath, 935, 'Ω')) JsonRestSerializer.SetIcon(this, new Icon(iconPath), 768, '͗');
            // Starts with no result so that closing the window by other means is not read as an
            // accepted rename.
            GallalorImport.SetDialogResult<Form>(this, DialogResult.None, 'Ě', 382);
            // The caption format receives the same trimmed text that seeds the box, so the label
            // and the editable value agree.
            captionLabel.Text = string.Format(FormRenameStrategy.RenameStrategyText, name.Trim());
            nameTextBox.Text = name.Trim();
            nameTextBox.KeyUp += new KeyEventHandler(NameTextBox_KeyUp);
        }

        /// <summary>
        /// Handles KeyUp rather than KeyDown, so the key has already been released when the form
        /// closes.
        /// </summary>
        private void NameTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape cancels and closes through helper calls; the return skips the Enter check
            // below.
            if (PortfolioLine.GetKeyCode(e, 817, 861) == Keys.Escape)
            {
                GallalorImport.SetDialogResult<Form>(this, DialogResult.Cancel, 'ŧ', 259);
                ctlCommitmentPieChart.CloseForm<Form>(this, 649, 666);
                return;
            }
            if (PortfolioLine.GetKeyCode(e, 129, 237) == Keys.Return)
            {
                // Enter accepts the text exactly like the OK button, whose own DialogResult is
                // also OK; PreventEnterBeep on the box keeps this silent.
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        /// <summary>
        /// Standard WinForms disposal: owned components go first, and only on an explicit dispose,
        /// then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 3×3 table that fills a 484×82 client area. Columns are one 100% column plus
        /// two fixed 100 px columns, so the first gets about 484 − 200 = 284 px; the buttons then
        /// start at 284 + 3 = 287 and 384 + 3 = 387. Rows are 100% plus two fixed 28 px rows,
        /// leaving 82 − 56 = 26 px for the caption, which matches its 478×26 size. The caption and
        /// text box span all three columns, and OK and Cancel sit in columns 1 and 2 of the last
        /// row. Layout is suspended first and resumed only after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            layout.PanelControl = new PanelEx();
            layout.TableControl = new beeTableLayoutPanel();
            captionLabel = new Label();
            nameTextBox = new TextBoxX();
            layout.ButtonControl = new ButtonX();
            cancelButton = new ButtonX();
            StateCodeAttribute.SuspendControlLayout<Control>(layout.PanelControl, (short)'ƺ', 416);
            StateCodeAttribute.SuspendControlLayout<Control>(layout.TableControl, (short)'ʓ', 649);
            IxroLio.Portfolio.Resources.Import.SuspendFormLayout<Control>(this, 271, 'ź');
            ExecutionHelper.SetCanvasColor(layout.PanelControl, Color.Empty, 'ŷ', 291);
            PortfolioChartControl5.SetColorSchemeStyle(layout.PanelControl, eDotNetBarStyle.StyleManagerControlled, 'ͮ', 'ͅ');
            HistoryChartForm.GetControls<Control>(layout.PanelControl, 42, 46).Add(layout.TableControl);
            OptionPanelState.ApplyDisabledBackColor(layout.PanelControl, Color.Empty, 165, 167);
            BackgroundHelpers.SetDock<Control>(layout.PanelControl, DockStyle.Fill, 34, '\u0010');
            HedgeSettingsForm.SetControlLocation<Control>(layout.PanelControl, new Point(0, 0), 27, 29);
            ControlHelper2.SetName(layout.PanelControl, PortfolioChartControl2.DecodeText(8, 975719910, null), 'ǔ', 'Ư');
            RenameDialog2.SetControlSize<Control>(layout.PanelControl, new Size(484, 82), 805, '\u0344');
            BloombergRatesRow.SetAlignment(AxisAccessor.GetStyle(layout.PanelControl, 632, 548), StringAlignment.Center, 398, 394);
            PortfolioDashboard.SetColorSchemePart(OptionPanelState.GetItemColor(AxisAccessor.GetStyle(layout.PanelControl, 812, 880), 'R', 'D'), eColorSchemePart.PanelBackground, 376, 362);
            RenameDialog2.SetItemBorder(AxisAccessor.GetStyle(layout.PanelControl, 311, 363), eBorderType.SingleLine, 346, 315);
            PortfolioDashboard.SetColorSchemePart(AxisAccessor.GetStyleColor(AxisAccessor.GetStyle(layout.PanelControl, 637, 545), '«', 204), eColorSchemePart.PanelBorder, 957, 943);
            PortfolioDashboard.SetColorSchemePart(AxisAccessor.GetStyleColor(AxisAccessor.GetStyle(layout.PanelControl, 901, 985), 'ǌ', 420), eColorSchemePart.PanelText, 244, 230);
            HedgeColorSettingsControl.SetGradientAngle(AxisAccessor.GetStyle(layout.PanelControl, 336, 268), 90, 144, 162);
            ContextResolver.SetTabIndex<Control>(layout.PanelControl, 1, 634, 585);
            ContextResolver.SetColumnCount<TableLayoutPanel>(layout.TableControl, 3, 'ά', 'ϯ');
            GallalorImportPhysical.AddStyle(HistoryChartForm.GetColumnStyles<TableLayoutPanel>(layout.TableControl, 321, 330), new ColumnStyle(SizeType.Percent, 100f), 749, 'ˈ');
            GallalorImportPhysical.AddStyle(HistoryChartForm.GetColumnStyles<TableLayoutPanel>(layout.TableControl, 533, 542), new ColumnStyle(SizeType.Absolute, 100f), 344, 'Ž');
            GallalorImportPhysical.AddStyle(HistoryChartForm.GetColumnStyles<TableLayoutPanel>(layout.TableControl, 611, 616), new ColumnStyle(SizeType.Absolute, 100f), 347, 'ž');
            ChartPartControl.AddControlToLayout(StrategyGridForm.GetTableControls<TableLayoutPanel>(layout.TableControl, 'ϓ', 983), captionLabel, 0, 0, 'ʶ', 744);
            ChartPartControl.AddControlToLayout(StrategyGridForm.GetTableControls<TableLayoutPanel>(layout.TableControl, 'ː', 724), nameTextBox, 0, 1, 'ɔ', 522);
            ChartPartControl.AddControlToLayout(StrategyGridForm.GetTableControls<TableLayoutPanel>(layout.TableControl, 'u', 113), layout.ButtonControl, 1, 2, 'Ɛ', 462);
            ChartPartControl.AddControlToLayout(StrategyGridForm.GetTableControls<TableLayoutPanel>(layout.TableControl, 'ȹ', 573), cancelButton, 2, 2, 'T', 10);
            BackgroundHelpers.SetDock<Control>(layout.TableControl, DockStyle.Fill, 937, 'Λ');
            HedgeSettingsForm.SetControlLocation<Control>(layout.TableControl, new Point(0, 0), 25, 31);
            ControlHelper2.SetName(layout.TableControl, PortfolioTabView2.LookupString(1879564150, typeof(PortfolioSettingsControl), 2, 'm'), 'ɇ', 'ȼ');
            frmHedgeSettings.SetRowCount<TableLayoutPanel>(layout.TableControl, 3, '+', 94);
            SuspendedStrategy.AddRowStyle(PortfolioSettingsControl3.GetRowStyles<TableLayoutPanel>(layout.TableControl, 'ɀ', 'ɘ'), new RowStyle(SizeType.Percent, 100f), 510, 460);
            SuspendedStrategy.AddRowStyle(PortfolioSettingsControl3.GetRowStyles<TableLayoutPanel>(layout.TableControl, '͗', '\u034F'), new RowStyle(SizeType.Absolute, 28f), 479, 493);
            SuspendedStrategy.AddRowStyle(PortfolioSettingsControl3.GetRowStyles<TableLayoutPanel>(layout.TableControl, 'ί', 'η'), new RowStyle(SizeType.Absolute, 28f), 561, 515);
            RenameDialog2.SetControlSize<Control>(layout.TableControl, new Size(484, 82), 837, '̤');
            ContextResolver.SetTabIndex<Control>(layout.TableControl, 1, 477, 494);
            StrategyChartPart.SetAutoSize<Control>(captionLabel, true, 'Ľ', 'ľ');
            BloombergSecurityImporter.ApplyColumnSpan(layout.TableControl, captionLabel, 3, 434, 480);
            BackgroundHelpers.SetDock<Control>(captionLabel, DockStyle.Fill, 245, 'Ç');
            ctlGreeksHistogram.SetImeMode(captionLabel, ImeMode.NoControl, 148, '¯');
            HedgeSettingsForm.SetControlLocation<Control>(captionLabel, new Point(3, 0), 23, 17);
            ControlHelper2.SetName(captionLabel, ctlGreeksHistogram.GetString(2, 205945800, 4), 'ʰ', 'ˋ');
            RenameDialog2.SetControlSize<Control>(captionLabel, new Size(478, 26), 481, 'ƀ');
            ContextResolver.SetTabIndex<Control>(captionLabel, 0, 203, 248);
            ControlHelper2.SetText(captionLabel, TextBuilder.GetString(8, 14L, 0, 1133358864), 710, 'ʘ');
            ctlCommitmentPieChart.SetTextAlign(captionLabel, ContentAlignment.MiddleCenter, 376, 'œ');
            ctlCashFlowByExpiryHistogram.SetBackColor<Control>(nameTextBox, PortfolioColorPanel.PickColor('Α', 'ϵ'), 'Ƙ', 'ƨ');
            frmHedgeSettings.SetStyleClass(PortfolioGridControl.GetTextBoxBorderStyle(nameTextBox, 932, 956), TextBuilder.GetString(8, 14L, 9, 1133357212), 72, 16);
            PortfolioSettingsControl2.SetCornerType(PortfolioGridControl.GetTextBoxBorderStyle(nameTextBox, 900, 924), eCornerType.Square, 393, 'ƛ');
            BloombergSecurityImporter.ApplyColumnSpan(layout.TableControl, nameTextBox, 3, 715, 665);
            PayoffSettingsPanel.SetDisabledBackColor(nameTextBox, PortfolioColorPanel.PickColor('̖', 'Ͳ'), 228, 174);
            BackgroundHelpers.SetDock<Control>(nameTextBox, DockStyle.Fill, 162, '\u0090');
            CtlAnalysis.SetForeColor<Control>(nameTextBox, QuickAlertsPanel.GetColorOrDefault('ɱ', 'ɿ'), 870, '͛');
            HedgeSettingsForm.SetControlLocation<Control>(nameTextBox, new Point(3, 29), 62, 56);
            nameTextBox.Name = TextBuilder.GetString(7, 1L, 14, 1133357060);
            nameTextBox.PreventEnterBeep = true;
            nameTextBox.Size = new Size(478, 22);
            nameTextBox.TabIndex = 1;
            layout.ButtonControl.AccessibleRole = AccessibleRole.PushButton;
            layout.ButtonControl.DialogResult = DialogResult.OK;
            layout.ButtonControl.Dock = DockStyle.Fill;
            layout.ButtonControl.Location = new Point(287, 57);
            layout.ButtonControl.Name = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 7, 375084465, null);
            layout.ButtonControl.Size = new Size(94, 22);
            layout.ButtonControl.Style = eDotNetBarStyle.StyleManagerControlled;
            layout.ButtonControl.TabIndex = 2;
            layout.ButtonControl.Text = PortfolioTabView2.LookupString(1879562649, typeof(PortfolioStrings), 1, '_');
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Dock = DockStyle.Fill;
            cancelButton.Location = new Point(387, 57);
            cancelButton.Name = TextBuilder.GetString(6, 4L, 9, 1133357113);
            cancelButton.Size = new Size(94, 22);
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            cancelButton.TabIndex = 3;
            cancelButton.Text = TextBuilder.GetString(3, 5L, 1, 1133357618);
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(484, 82);
            base.Controls.Add(layout.PanelControl);
            DoubleBuffered = true;
            Font = new Font(ctlGreeksHistogram.GetString(31, 141280519, 7), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Margin = new Padding(4, 3, 4, 3);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = PortfolioTabView2.LookupString(1879562243, typeof(ChartPartControl.ColumnSelectors), 3, '\u0019');
            base.StartPosition = FormStartPosition.CenterScreen;
            Text = ctlGreeksHistogram.GetString(8, 205945009, 7);
            layout.PanelControl.ResumeLayout(false);
            layout.TableControl.ResumeLayout(false);
            layout.TableControl.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs once, before the type's first use, so the resource resolver is attached before any
        /// static helper or instance code runs.
        /// </summary>
        [SecuritySafeCritical]
        static RenameDialog()
        {
            ChartPartControl.AttachResourceResolver();
        }

        /// <summary>
        /// Returns size.Width only when key1 XOR key2 is 80 (for example 40 ^ 120 = 80), and
        /// otherwise returns key2 itself rather than a width.
        /// </summary>
        [SecuritySafeCritical]
        internal static int MeasureWidth(ref Size size, short key1, int key2)
        {
            if ((key1 ^ key2) == 80)
            {
                return size.Width;
            }
            return key2;
        }

        /// <summary>
        /// Gives the form's ChartsWidth when the keys XOR to 120, otherwise the fallback 1, never
        /// zero.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetChartsWidth<T0>(T0 form, short key1, char key2) where T0 : FrmExportSettings
        {
            if ((key1 ^ key2) == 120)
            {
                return form.ChartsWidth;
            }
            return 1;
        }

        /// <summary>
        /// Sets the grid's expand button type only when the keys XOR to 81; any other pair leaves
        /// the grid unchanged.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType type, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            if ((key2 ^ key1) == 81)
            {
                grid.ExpandButtonType = type;
            }
        }

        /// <summary>
        /// The XOR result minus 87 selects the property: 0 sets RowHeaderIndexOffset, 1 sets
        /// VirtualRowHeight, and any other value sets nothing.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyGridRowHeights<T0>(T0 panel, int value, char key1, short key2) where T0 : GridPanel
        {
            switch ((key1 ^ key2) - 87)
            {
                case 0:
                    panel.RowHeaderIndexOffset = value;
                    break;
                case 1:
                    panel.VirtualRowHeight = value;
                    break;
            }
        }

        /// <summary>
        /// An XOR minus 36 of 0 subscribes the handler to MouseDown and 1 to MouseUp; the handler
        /// must actually be a MouseEventHandler, or the cast throws.
        /// </summary>
        [SecuritySafeCritical]
        internal static void AddMouseHandlers<T0, T1>(T1 control, T0 handler, short key1, char key2) where T1 : Control
        {
            switch ((key2 ^ key1) - 36)
            {
                case 0:
                    control.MouseDown += (MouseEventHandler)(object)handler;
                    break;
                case 1:
                    control.MouseUp += (MouseEventHandler)(object)handler;
                    break;
            }
        }

        /// <summary>
        /// An XOR minus 24 of 0 gives Red and 1 gives Silver, and any other value gives the default
        /// empty Color.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color PickColor(int key1, char key2)
        {
            switch ((key2 ^ key1) - 24)
            {
                case 0:
                    return Color.Red;
                case 1:
                    return Color.Silver;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// The Nevron getters below return null when the key test fails, so callers must expect
        /// null rather than an empty collection or projection.
        /// </summary>
        [SecuritySafeCritical]
        internal static NProjection GetChartProjection<T0>(T0 chart, char key1, short key2) where T0 : NChart
        {
            if ((key1 ^ key2) == 33)
            {
                return chart.Projection;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static NToolCollection GetControllerTools<T0>(T0 controller, char key1, char key2) where T0 : NController
        {
            if ((key1 ^ key2) == 54)
            {
                return controller.Tools;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetLegendTextAutoFit<T0>(T0 legend, bool value, char key1, short key2) where T0 : Legend
        {
            if ((key2 ^ key1) == 92)
            {
                legend.IsTextAutoFit = value;
            }
        }

        [SecuritySafeCritical]
        internal static void AddMouseMoveHandler<T0, T1>(T1 control, T0 handler, short key1, int key2) where T1 : Control
        {
            if ((key2 ^ key1) == 71)
            {
                control.MouseMove += (MouseEventHandler)(object)handler;
            }
        }

        [SecuritySafeCritical]
        internal static Axis GetAxisY2<T0>(T0 area, int key1, int key2) where T0 : ChartArea
        {
            if ((key2 ^ key1) == 51)
            {
                return area.AxisY2;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static MouseButtons GetMouseButton<T0>(T0 e, char key1, char key2) where T0 : MouseEventArgs
        {
            if ((key1 ^ key2) == 42)
            {
                return e.Button;
            }
            return MouseButtons.None;
        }

        /// <summary>
        /// Sets Cancel only when the keys XOR to 115, so a mismatched pair lets the event proceed
        /// unchanged.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetCancel<T0>(T0 e, bool cancel, char key1, short key2) where T0 : CancelEventArgs
        {
            if ((key1 ^ key2) == 115)
            {
                e.Cancel = cancel;
            }
        }

        [SecuritySafeCritical]
        internal static void SetLineDashStyle<T0>(T0 grid, ChartDashStyle style, int key1, int key2) where T0 : Grid
        {
            if ((key1 ^ key2) == 28)
            {
                grid.LineDashStyle = style;
            }
        }

        [SecuritySafeCritical]
        internal static void SetLabelForeColor<T0>(T0 properties, Color color, short key1, char key2) where T0 : DataPointCustomProperties
        {
            if ((key2 ^ key1) == 119)
            {
                properties.LabelForeColor = color;
            }
        }

        [SecuritySafeCritical]
        internal static string GetSymbolIdentifier<T0>(T0 selection, int key1, char key2) where T0 : DataFeed.SymbolSelection
        {
            if ((key1 ^ key2) == 105)
            {
                return selection.Identifier;
            }
            return null;
        }

        /// <summary>
        /// The panel is cast directly to CtlPortfolioHistoryDataInfoPanel, so another panel type
        /// throws InvalidCastException; a symbol that is not a string is stored as null.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetCurrencySymbol<T0, T1>(T0 panel, T1 symbol, char key1, char key2) where T0 : class where T1 : class
        {
            if ((key2 ^ key1) == 31)
            {
                ((CtlPortfolioHistoryDataInfoPanel)(object)panel).CurrencySymbol = symbol as string;
            }
        }

        [SecuritySafeCritical]
        internal static void AddMouseClickHandler<T0, T1>(T0 control, T1 handler, char key1, short key2) where T0 : Control
        {
            if ((key1 ^ key2) == 21)
            {
                control.MouseClick += (MouseEventHandler)(object)handler;
            }
        }

        [SecuritySafeCritical]
        internal static void SetBorderLeftWidth<T0>(T0 style, int width, short key1, char key2) where T0 : ElementStyle
        {
            if ((key2 ^ key1) == 39)
            {
                style.BorderLeftWidth = width;
            }
        }

        /// <summary>
        /// The `as string` conversion stores null when the supplied value is not a string.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetLicenseKey<T0, T1>(T0 wizard, T1 licenseKey, int key1, char key2) where T0 : Wizard where T1 : class
        {
            if ((key2 ^ key1) == 43)
            {
                wizard.LicenseKey = licenseKey as string;
            }
        }

        [SecuritySafeCritical]
        internal static string GetRateName<T0>(T0 rates, char key1, char key2) where T0 : DbBloombergRatesData
        {
            if ((key1 ^ key2) == 3)
            {
                return rates.Name;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static Logger GetLogger(char key1, short key2)
        {
            if ((key1 ^ key2) == 125)
            {
                return Logger.Debugger;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static WorkflowOperator GetOperator<T0>(T0 condition, short key1, int key2) where T0 : WorkflowCondition
        {
            if ((key2 ^ key1) == 35)
            {
                return condition.Operator;
            }
            return default(WorkflowOperator);
        }

        /// <summary>
        /// Returns null both on a key mismatch and when the panel's Footer is not a GridFooter.
        /// </summary>
        [SecuritySafeCritical]
        internal static GridFooter GetFooter<T0>(T0 panel, short key1, short key2) where T0 : GridPanel
        {
            if ((key1 ^ key2) == 30)
            {
                return panel.Footer as GridFooter;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetMinValue<T0>(T0 input, int value, short key1, short key2) where T0 : IntegerInput
        {
            if ((key2 ^ key1) == 119)
            {
                input.MinValue = value;
            }
        }

        /// <summary>
        /// The fallback is true, so a failed key test reports that a full recalculation is wanted.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool GetFullRecalcFlag<T0>(T0 context, int key1, char key2) where T0 : StrategyContext
        {
            if ((key2 ^ key1) == 10)
            {
                return context.FullRecalcFromCalendar;
            }
            return true;
        }

        /// <summary>
        /// The fallback is false, so a failed key test reports the tooltip as hidden.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool IsTooltipShown<T0>(T0 tooltip, char key1, int key2) where T0 : SuperTooltip
        {
            if ((key2 ^ key1) == 2)
            {
                return tooltip.IsTooltipVisible;
            }
            return false;
        }

        #region Nested type: ChartControlSet

        /// <summary>
        /// A reference type, so every holder of an instance sees the same four series, colour,
        /// owner, chart, tooltip and range slider.
        /// </summary>
        internal sealed class ChartControlSet
        {
            internal Series FirstSeries;

            internal Series SecondSeries;

            internal Series ThirdSeries;

            internal Series FourthSeries;

            internal Color BaseColor;

            internal Control Owner;

            internal Chart Chart;

            internal ToolTip ToolTip;

            internal NHRangeSlider RangeSlider;
        }
        #endregion
        #region Nested type: LayoutControlSet

        /// <summary>
        /// A struct whose copies share the same control references; LayoutKind.Auto lets the
        /// runtime reorder its fields, so it is not meant for interop marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct LayoutControlSet
        {
            internal beeTableLayoutPanel Table;

            internal Label Label1;

            internal Label Label2;

            internal Label Label3;

            internal Label Label4;

            internal Label Label5;

            internal Label Label6;

            internal Label Label7;

            internal Label Label8;

            internal ColorPickerButton ColorPicker1;

            internal ColorPickerButton ColorPicker2;

            internal ColorPickerButton ColorPicker3;

            internal ColorPickerButton ColorPicker4;

            internal ColorPickerButton ColorPicker5;

            internal ColorPickerButton ColorPicker6;
        }
        #endregion
    }
}
