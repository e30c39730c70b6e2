/*
 * Provides the settings panel for the heatmap price style, which binds one HeatmapParameters
 * object to a grid of numeric inputs, color pickers and a dash-style combo box. A caller sets
 * StyleParameters first, which keeps the object and copies its values into the controls through
 * ApplyStyleParameters. Reading StyleParameters runs CollectParameters, which writes the current
 * control values back into that same object and returns it. The combo box is owner-drawn, so each
 * dash style is shown as a sample line rather than as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using unvell.D2DLib;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using miraFen.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using beeUI;

namespace ChartDialogs
{

    /// <summary>
    /// Edits the settings of a single HeatmapParameters instance in place. Most controls are fields
    /// of this class, and the rest live in settingsControls.
    /// </summary>
    internal sealed class HeatmapSettingsForm : PriceStylePanel
    {
        /// <summary>
        /// Holds the object being edited, which only the StyleParameters setter assigns. It stays
        /// null until that setter receives a HeatmapParameters.
        /// </summary>
        private HeatmapParameters parameters;
        private IContainer components = null;
        private beeTableLayoutPanel layoutPanel;
        private Label periodLabel;
        private Label bestAskLabel;
        private Label lineStyleLabel;
        private DevComponents.Editors.IntegerInput periodInput;
        private DevComponents.Editors.IntegerInput levelsInput;
        private ComboBoxEx lineStyleComboBox;
        private ColorPickerButton significantMaxColorButton;
        /// <summary>
        /// Created at field initialization so that InitializeComponent can assign controls into it
        /// before the constructor body runs.
        /// </summary>
        private frmEditData.SettingsControls settingsControls = new frmEditData.SettingsControls();

        public HeatmapSettingsForm(DataFeed.SymbolSelection symbolSelection)
            : base(symbolSelection)
        {
            // Must run first, because it creates lineStyleComboBox, which the following lines fill
            // and hook.
            this.InitializeComponent();

            this.PriceStyle = PriceStyleEnum.psHeatmap;

            // Rebuilds the list from scratch and adds one item per available dash style. Each item
            // stores the enum as an int, which ApplyStyleParameters and CollectParameters later
            // match and cast back.
            Images.Ⴀ<ComboBoxEx>(this.lineStyleComboBox, 'ƃ', 435).Clear();
            foreach (KeyValuePair<string, D2DDashStyle> keyValuePair in D2DDashStyleExtensions.GetAvailableItems(false))
                ChartGroupForm.AddComboItems<string, ComboBoxEx>(this.lineStyleComboBox, keyValuePair.Key, (int)keyValuePair.Value, 953, 971);
            CtlPriceStyleTPOView.ႷႷ<ComboBoxEx>(this.lineStyleComboBox, 0, '\u0092', 248);

            // The combo is set to OwnerDrawFixed in InitializeComponent, so without this handler
            // its items would not be painted.
            this.lineStyleComboBox.DrawItem += new DrawItemEventHandler(this.OnLineStyleDrawItem);
        }

        public override PriceStyleParameters StyleParameters
        {
            get
            {
                return this.CollectParameters();
            }
            set
            {
                // A value of any other type is ignored, and the previously stored object and
                // control values remain.
                HeatmapParameters heatmapParameters = value as HeatmapParameters;
                if (heatmapParameters != null)
                {
                    this.parameters = heatmapParameters;
                    // Storing the object before applying it matters, because ApplyStyleParameters
                    // alone does not keep the reference and a later get would return the old
                    // object or null.
                    this.ApplyStyleParameters(heatmapParameters);
                }
            }
        }

        public override void ApplyStyleParameters(PriceStyleParameters styleParameters)
        {
            HeatmapParameters heatmapParameters = styleParameters as HeatmapParameters;
            if (heatmapParameters == null)
                return;

            // The period and level count go into inputs whose MinValue is 1. CollectParameters
            // reads these two inputs back in the same order.
            frmEditData_it.SetIntegerValue<DevComponents.Editors.IntegerInput>(this.periodInput, ChartStyleForm.GetTimeframeTicks<HeatmapParameters>(heatmapParameters, 983, 1020), 90, 125);
            frmEditData_it.SetIntegerValue<DevComponents.Editors.IntegerInput>(this.levelsInput, ctlSidebarAlerts.Ⴅ<HeatmapParameters>(heatmapParameters, 694, 'ʱ'), 701, 666);

            D2DColor color = ParameterRangeForm.ReadHeatmapBestBidColor<HeatmapParameters>(heatmapParameters, 81, 87);
            // Colors are converted from D2DColor for the GDI picker buttons, and CollectParameters
            // converts them back for these same two pickers.
            chartSignal.Ⴐ<ColorPickerButton>(this.MarkerColorButton, DateLabel.ToGdiColor(ref color, 563, 548), 489, 'ƀ');

            color = StrategySettingsForm.GetBestAskColor<HeatmapParameters>(heatmapParameters, 'ˠ', 650);
            chartSignal.Ⴐ<ColorPickerButton>(this.settingsControls.Ⴐ, DateLabel.ToGdiColor(ref color, 197, 210), 376, 'đ');

            // The width is passed through a MaxOf call with 1 before it reaches the width input,
            // which also has MinValue 1.
            frmEditData_it.SetIntegerValue<DevComponents.Editors.IntegerInput>(this.settingsControls.Ⴜ, ThreeLineBreakSettingsPanel.MaxOf((int)miraFen.beeOptimizationDialogManager.Ⴓ(TradeContext.GetBestBidAskLineWidth<HeatmapParameters>(heatmapParameters, 36, 113), 226, 195), 1, 286, 275), 304, 279);

            // Selects the item whose stored int equals the enum value, matching the values added
            // in the constructor.
            beeUI.ComboItem.SetComboItem(this.lineStyleComboBox, (int)heatmapParameters.BestBidAskLineStyle);
            // Each of the four level colors maps to one picker, and CollectParameters round-trips
            // them with FromGDIColor.
            this.settingsControls.ႤႣ.SelectedColor = heatmapParameters.RegularLevelsColorMin.ToGDIColor();
            this.settingsControls.ႤႤ.SelectedColor = heatmapParameters.RegularLevelsColorMax.ToGDIColor();
            this.settingsControls.ႤႳ.SelectedColor = heatmapParameters.SignificantLevelsColorMin.ToGDIColor();
            this.significantMaxColorButton.SelectedColor = heatmapParameters.SignificantLevelsColorMax.ToGDIColor();
        }

        private HeatmapParameters CollectParameters()
        {
            // Returns null if no HeatmapParameters has been set yet, so the getter can yield null.
            if (this.parameters == null)
                return null;

            EnumHelper.Ⴅ<HeatmapParameters>(this.parameters, ControllerSelectionForm.GetIntegerValue<DevComponents.Editors.IntegerInput>(this.periodInput, 87, '\\'), 796, '̟');
            OptionsPanel.SetNumDomLevels<HeatmapParameters>(this.parameters, ControllerSelectionForm.GetIntegerValue<DevComponents.Editors.IntegerInput>(this.levelsInput, 184, '³'), 'ͨ', 893);
            frmStrategySettings.ႣႰ<HeatmapParameters>(this.parameters, BacktestController.ႨႤ(ColoredAreasForm.GetPickerColor<ColorPickerButton>(this.MarkerColorButton, 309, 'Ĩ'), 'ɾ', 'ɥ'), 197, 235);
            ctlSidebarStrategy.Ⴀ<HeatmapParameters>(this.parameters, BacktestController.ႨႤ(ColoredAreasForm.GetPickerColor<ColorPickerButton>(this.settingsControls.Ⴐ, 419, 'ƾ'), 'ʈ', 'ʓ'), 'ƞ', 479);
            ctlOptimizationEstimate.Ⴜ<HeatmapParameters>(this.parameters, ControllerSelectionForm.GetIntegerValue<DevComponents.Editors.IntegerInput>(this.settingsControls.Ⴜ, 620, 'ɧ'), 180, '\u0092');
            // The combo item values are ints built from D2DDashStyle in the constructor, so the
            // cast back is direct.
            this.parameters.BestBidAskLineStyle = (D2DDashStyle)ColoredAreasForm.ReadComboValue<ComboBoxEx>(this.lineStyleComboBox, 0, 416, 'ǲ');
            this.parameters.RegularLevelsColorMin = D2DColor.FromGDIColor(this.settingsControls.ႤႣ.SelectedColor);
            this.parameters.RegularLevelsColorMax = D2DColor.FromGDIColor(this.settingsControls.ႤႤ.SelectedColor);
            this.parameters.SignificantLevelsColorMin = D2DColor.FromGDIColor(this.settingsControls.ႤႳ.SelectedColor);
            this.parameters.SignificantLevelsColorMax = D2DColor.FromGDIColor(this.significantMaxColorButton.SelectedColor);
            // Returns the same instance that was passed to the setter, now changed, rather than a
            // new object.
            return this.parameters;
        }

        private void OnLineStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBoxEx comboBox = sender as ComboBoxEx;
            // Index is -1 when the combo draws with no item, for example when the list is empty.
            if (comboBox == null || e.Index < 0)
                return;
            beeUI.ComboItem comboItem = Images.Ⴀ<ComboBoxEx>(comboBox, '˃', 755)[e.Index] as beeUI.ComboItem;
            if (comboItem == null)
                return;

            // Declared outside the try so that finally can dispose whichever brushes were actually
            // created.
            Brush canvasBrush = null;
            Brush canvasTextBrush = null;
            Brush baseBrush = null;
            Brush baseTextBrush = null;
            try
            {
                D2DDashStyle dashStyle = (D2DDashStyle)comboItem.Value;
                MetroColorGeneratorParameters colorParameters = EnumHelper.Ⴓ(814, 803);
                Color canvasColor = ChartGroupForm.GetCanvasColor(ref colorParameters, 338, 'Ŗ');
                Color canvasTextColor = ObjectPropertiesForm.InverseColor(canvasColor, '͔', 768);
                colorParameters = EnumHelper.Ⴓ(286, 275);
                Color baseColor = VolumeByPriceSettingsPanel.GetBaseColor(ref colorParameters, '\u0019', 58);
                Color baseTextColor = ObjectPropertiesForm.InverseColor(baseColor, 'ʝ', 713);
                canvasBrush = new SolidBrush(canvasColor);
                canvasTextBrush = new SolidBrush(canvasTextColor);
                baseBrush = new SolidBrush(baseColor);
                baseTextBrush = new SolidBrush(baseTextColor);

                // A highlighted item gets the base color as its background and that color's
                // inverse for the line, while other items use the canvas pair.
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? baseBrush : canvasBrush, e.Bounds);
                Brush lineBrush = selected ? baseTextBrush : canvasTextBrush;

                // The sample line has 5 px padding on each side, is 2 px thick and is centered
                // vertically. For a 60 px wide item it starts at Left+5 with 50 px to fill.
                int x = e.Bounds.Left + 5;
                int remaining = e.Bounds.Width - 10;
                int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                bool drawDash = true;
                // Styles with no case only get the background fill.
                switch (dashStyle)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, remaining, 2));
                        break;
                    // Alternates an 8 px dash with a 4 px gap while at least 4 px remain. With 50
                    // px the remaining width goes 42, 38, 30, 26, 18, 14, 6, 2, which draws four
                    // dashes.
                    case D2DDashStyle.Dash:
                        while (remaining >= 4)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                x += 4;
                                remaining -= 4;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                    // Each 6 px step draws a 2x2 dot at offset 4, so 50 px gives eight dots with 2
                    // px left over.
                    case D2DDashStyle.Dot:
                        while (remaining >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            remaining -= 6;
                        }
                        break;
                    // An 8 px dash alternates with a 10 px step that holds a dot at offset 4. With
                    // 50 px the remaining width goes 42, 32, 24, 14, 6, giving three dashes and
                    // two dots.
                    case D2DDashStyle.DashDot:
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                remaining -= 10;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                    // The gap step is 16 px and holds dots at offsets 4 and 10. With 50 px the
                    // remaining width goes 42, 26, 18, 2, giving two dashes and two dot pairs.
                    case D2DDashStyle.DashDotDot:
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 6 + 4, y, 2, 2));
                                x += 16;
                                remaining -= 16;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Any exception inside the try is swallowed, and it may occur before some brushes
                // exist, hence the null checks.
                if (canvasBrush != null)
                    canvasBrush.Dispose();
                if (canvasTextBrush != null)
                    canvasTextBrush.Dispose();
                if (baseBrush != null)
                    baseBrush.Dispose();
                if (baseTextBrush != null)
                    baseTextBrush.Dispose();
            }
        }

        /// <summary>
        /// components is never assigned after its null initializer, so only the base disposal does
        /// work unless that changes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, then lays them out in the table. Labels sit in column 0 on rows 1
        /// to 11, and inputs sit in column 2 on rows 1 to 6 and 8 to 11. Row 7 holds a Line
        /// spanning four columns. The three integer inputs disallow empty state and start at their
        /// minimum of 1. Layout is suspended and the inputs are put in init mode before
        /// configuration, then resumed afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HeatmapSettingsForm));
            this.settingsControls.Ⴃ = new PanelEx();
            this.layoutPanel = new beeTableLayoutPanel();
            this.periodLabel = new Label();
            this.settingsControls.Ⴄ = new Label();
            this.settingsControls.ge = new Label();
            this.bestAskLabel = new Label();
            this.settingsControls.Ⴍ = new Label();
            this.lineStyleLabel = new Label();
            this.settingsControls.Ⴈ = new Line();
            this.settingsControls.Ⴀ = new Label();
            this.MarkerLabel = new Label();
            this.settingsControls.Ⴅ = new Label();
            this.settingsControls.Ⴗ = new Label();
            this.periodInput = new DevComponents.Editors.IntegerInput();
            this.levelsInput = new DevComponents.Editors.IntegerInput();
            this.MarkerColorButton = new ColorPickerButton();
            this.settingsControls.Ⴐ = new ColorPickerButton();
            this.settingsControls.Ⴜ = new DevComponents.Editors.IntegerInput();
            this.lineStyleComboBox = new ComboBoxEx();
            this.settingsControls.ႤႣ = new ColorPickerButton();
            this.settingsControls.ႤႤ = new ColorPickerButton();
            this.settingsControls.ႤႳ = new ColorPickerButton();
            this.significantMaxColorButton = new ColorPickerButton();
            this.settingsControls.Ⴃ.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((ISupportInitialize)this.periodInput).BeginInit();
            ((ISupportInitialize)this.levelsInput).BeginInit();
            ((ISupportInitialize)this.settingsControls.Ⴜ).BeginInit();
            this.SuspendLayout();
            this.settingsControls.Ⴃ.CanvasColor = Color.Empty;
            this.settingsControls.Ⴃ.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.settingsControls.Ⴃ.Controls.Add(this.layoutPanel);
            this.settingsControls.Ⴃ.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.settingsControls.Ⴃ, VolumeOverlayForm.ResolveResourceString(3, null, 1, 914841608));
            this.settingsControls.Ⴃ.Name = VolumeOverlayForm.ResolveResourceString(30, null, 8, 914841601);
            this.settingsControls.Ⴃ.Style.Alignment = StringAlignment.Center;
            this.settingsControls.Ⴃ.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.settingsControls.Ⴃ.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.settingsControls.Ⴃ.Style.Border = eBorderType.SingleLine;
            this.settingsControls.Ⴃ.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.settingsControls.Ⴃ.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.settingsControls.Ⴃ.Style.GradientAngle = 90;
            resources.ApplyResources(this.layoutPanel, miraFen.frmSelectChartGroup.ႭႥ(838267267, null, 6));
            this.layoutPanel.Controls.Add(this.periodLabel, 0, 1);
            this.layoutPanel.Controls.Add(this.settingsControls.Ⴄ, 0, 2);
            this.layoutPanel.Controls.Add(this.settingsControls.ge, 0, 3);
            this.layoutPanel.Controls.Add(this.bestAskLabel, 0, 4);
            this.layoutPanel.Controls.Add(this.settingsControls.Ⴍ, 0, 5);
            this.layoutPanel.Controls.Add(this.lineStyleLabel, 0, 6);
            this.layoutPanel.Controls.Add(this.settingsControls.Ⴈ, 0, 7);
            this.layoutPanel.Controls.Add(this.settingsControls.Ⴀ, 0, 8);
            this.layoutPanel.Controls.Add(this.MarkerLabel, 0, 9);
            this.layoutPanel.Controls.Add(this.settingsControls.Ⴅ, 0, 10);
            this.layoutPanel.Controls.Add(this.settingsControls.Ⴗ, 0, 11);
            this.layoutPanel.Controls.Add(this.periodInput, 2, 1);
            this.layoutPanel.Controls.Add(this.levelsInput, 2, 2);
            this.layoutPanel.Controls.Add(this.MarkerColorButton, 2, 3);
            this.layoutPanel.Controls.Add(this.settingsControls.Ⴐ, 2, 4);
            this.layoutPanel.Controls.Add(this.settingsControls.Ⴜ, 2, 5);
            this.layoutPanel.Controls.Add(this.lineStyleComboBox, 2, 6);
            this.layoutPanel.Controls.Add(this.settingsControls.ႤႣ, 2, 8);
            this.layoutPanel.Controls.Add(this.settingsControls.ႤႤ, 2, 9);
            this.layoutPanel.Controls.Add(this.settingsControls.ႤႳ, 2, 10);
            this.layoutPanel.Controls.Add(this.significantMaxColorButton, 2, 11);
            this.layoutPanel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267268, null, 1);
            resources.ApplyResources(this.periodLabel, ctlSidebarBacktest.Ⴀ(1186632151, 2, null));
            this.layoutPanel.SetColumnSpan(this.periodLabel, 2);
            this.periodLabel.Name = ctlSidebarBacktest.Ⴀ(1186632149, 0, null);
            resources.ApplyResources(this.settingsControls.Ⴄ, miraFen.frmSelectChartGroup.ႭႥ(838267288, null, 1));
            this.layoutPanel.SetColumnSpan(this.settingsControls.Ⴄ, 2);
            this.settingsControls.Ⴄ.Name = miraFen.frmSelectChartGroup.ႭႥ(838267288, null, 1);
            resources.ApplyResources(this.settingsControls.ge, miraFen.frmSelectChartGroup.ႭႥ(838267269, null, 4));
            this.layoutPanel.SetColumnSpan(this.settingsControls.ge, 2);
            this.settingsControls.ge.Name = miraFen.frmSelectChartGroup.ႭႥ(838267273, null, 8);
            resources.ApplyResources(this.bestAskLabel, ctlSidebarBacktest.Ⴀ(1186632148, 5, null));
            this.layoutPanel.SetColumnSpan(this.bestAskLabel, 2);
            this.bestAskLabel.Name = ctlSidebarBacktest.Ⴀ(1186632148, 5, null);
            resources.ApplyResources(this.settingsControls.Ⴍ, MainForm.DecodeString(null, 2, 900949987, typeof(DateLabel)));
            this.layoutPanel.SetColumnSpan(this.settingsControls.Ⴍ, 2);
            this.settingsControls.Ⴍ.Name = MainForm.DecodeString(null, 1, 900949984, typeof(miraFen.ctlChart.ႰႤႥ));
            resources.ApplyResources(this.lineStyleLabel, ctlSidebarBacktest.Ⴀ(1186632155, 2, null));
            this.layoutPanel.SetColumnSpan(this.lineStyleLabel, 2);
            this.lineStyleLabel.Name = ctlSidebarBacktest.Ⴀ(1186632156, 5, null);
            this.layoutPanel.SetColumnSpan(this.settingsControls.Ⴈ, 4);
            resources.ApplyResources(this.settingsControls.Ⴈ, ctlSidebarBacktest.Ⴀ(1186632110, 6, null));
            this.settingsControls.Ⴈ.Name = ctlSidebarBacktest.Ⴀ(1186632106, 2, null);
            resources.ApplyResources(this.settingsControls.Ⴀ, frmStrategySettings.Ⴗ('Î', 1, 2014818307, 4));
            this.layoutPanel.SetColumnSpan(this.settingsControls.Ⴀ, 2);
            this.settingsControls.Ⴀ.Name = frmStrategySettings.Ⴗ('â', 14, 2014818310, 1);
            resources.ApplyResources(this.MarkerLabel, CtlPriceStyleTPOView.Ⴄ(2, typeof(miraFen.ctlChart.ႰႣႥ), 152428112));
            this.layoutPanel.SetColumnSpan(this.MarkerLabel, 2);
            this.MarkerLabel.Name = CtlPriceStyleTPOView.Ⴄ(5, typeof(ListControlHelper.f), 152428119);
            resources.ApplyResources(this.settingsControls.Ⴅ, ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.ႰႠႥ), 5, 1120990641));
            this.layoutPanel.SetColumnSpan(this.settingsControls.Ⴅ, 2);
            this.settingsControls.Ⴅ.Name = ChartGroupForm.DecodeString(typeof(ListControlHelper.f), 3, 1120990647);
            resources.ApplyResources(this.settingsControls.Ⴗ, PriceStyleSettingsPanel2.ResolveCachedString(2074763361, '\u0006', null, 2));
            this.layoutPanel.SetColumnSpan(this.settingsControls.Ⴗ, 2);
            this.settingsControls.Ⴗ.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763361, 'Þ', null, 2);
            this.periodInput.AllowEmptyState = false;
            this.periodInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763305, '$', null, 7);
            this.periodInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.periodInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.periodInput, 2);
            resources.ApplyResources(this.periodInput, CtlPriceStyleTPOView.Ⴄ(2, typeof(miraFen.ctlChart.ႰႠႳ), 152428119));
            this.periodInput.MinValue = 1;
            this.periodInput.Name = CtlPriceStyleTPOView.Ⴄ(0, typeof(miraFen.beeOptimizationDialogManager), 152428117);
            this.periodInput.ShowUpDown = true;
            this.periodInput.Value = 1;
            this.levelsInput.AllowEmptyState = false;
            this.levelsInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763305, 'ª', null, 7);
            this.levelsInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.levelsInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.levelsInput, 2);
            resources.ApplyResources(this.levelsInput, ConstantFactory.Ⴀ('Á', 3, '<', 813750117));
            this.levelsInput.MinValue = 1;
            this.levelsInput.Name = ConstantFactory.Ⴀ('K', 2, 'û', 813750116);
            this.levelsInput.ShowUpDown = true;
            this.levelsInput.Value = 1;
            this.MarkerColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.MarkerColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.MarkerColorButton, ChartGroupForm.DecodeString(typeof(TpoSettingsForm), 6, 1120990647));
            this.MarkerColorButton.Image = (Image)resources.GetObject(CtlPriceStyleTPOView.Ⴄ(5, typeof(miraFen.ctlChart.ႰႠႳ), 152428153));
            this.MarkerColorButton.Name = ChartGroupForm.DecodeString(typeof(ObjectPropertiesForm), 8, 1120990649);
            this.MarkerColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.MarkerColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.settingsControls.Ⴐ.AccessibleRole = AccessibleRole.PushButton;
            this.settingsControls.Ⴐ.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.settingsControls.Ⴐ, MainForm.DecodeString(null, 2, 900949972, typeof(CandlePriceStyleEditor)));
            this.settingsControls.Ⴐ.Image = (Image)resources.GetObject(VolumeOverlaySettingsPanel.DecodeString(typeof(aa.ႨႷႣ), 1083452271, 7));
            this.settingsControls.Ⴐ.Name = MainForm.DecodeString(null, 4, 900949970, typeof(miraFen.ctlChart.ႰႣႳ));
            this.settingsControls.Ⴐ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.settingsControls.Ⴐ.Style = eDotNetBarStyle.StyleManagerControlled;
            this.settingsControls.Ⴜ.AllowEmptyState = false;
            this.settingsControls.Ⴜ.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763308, '\u007F', null, 2);
            this.settingsControls.Ⴜ.BackgroundStyle.CornerType = eCornerType.Square;
            this.settingsControls.Ⴜ.ButtonFreeText.Shortcut = eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.settingsControls.Ⴜ, 2);
            resources.ApplyResources(this.settingsControls.Ⴜ, MainForm.DecodeString(null, 2, 900949935, typeof(ႠႣႰ)));
            this.settingsControls.Ⴜ.MinValue = 1;
            this.settingsControls.Ⴜ.Name = MainForm.DecodeString(null, 1, 900949932, typeof(miraFen.ctlChart.ႰႳႷ));
            this.settingsControls.Ⴜ.ShowUpDown = true;
            this.settingsControls.Ⴜ.Value = 1;
            this.layoutPanel.SetColumnSpan(this.lineStyleComboBox, 2);
            this.lineStyleComboBox.DisplayMember = ctlSidebarBacktest.Ⴀ(1186632183, 7, null);
            resources.ApplyResources(this.lineStyleComboBox, PriceStyleSettingsPanel2.ResolveCachedString(2074763379, '×', null, 3));
            this.lineStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.lineStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lineStyleComboBox.FormattingEnabled = true;
            this.lineStyleComboBox.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763381, 'ÿ', null, 5);
            this.lineStyleComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.settingsControls.ႤႣ.AccessibleRole = AccessibleRole.PushButton;
            this.settingsControls.ႤႣ.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.settingsControls.ႤႣ, VolumeOverlayForm.ResolveResourceString(24, null, 2, 914841654));
            this.settingsControls.ႤႣ.Image = (Image)resources.GetObject(VolumeOverlaySettingsPanel.DecodeString(typeof(StrategySettingsPresenter.ႰႥႤ), 1083452229, 0));
            this.settingsControls.ႤႣ.Name = VolumeOverlayForm.ResolveResourceString(0, null, 1, 914841653);
            this.settingsControls.ႤႣ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.settingsControls.ႤႣ.Style = eDotNetBarStyle.StyleManagerControlled;
            this.settingsControls.ႤႤ.AccessibleRole = AccessibleRole.PushButton;
            this.settingsControls.ႤႤ.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.settingsControls.ႤႤ, frmStrategySettings.Ⴗ('ò', 12, 2014818343, 5));
            this.settingsControls.ႤႤ.Image = (Image)resources.GetObject(frmStrategySettings.Ⴗ('\u00AD', 14, 2014818400, 0));
            this.settingsControls.ႤႤ.Name = frmStrategySettings.Ⴗ('¦', 6, 2014818342, 4);
            this.settingsControls.ႤႤ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.settingsControls.ႤႤ.Style = eDotNetBarStyle.StyleManagerControlled;
            this.settingsControls.ႤႳ.AccessibleRole = AccessibleRole.PushButton;
            this.settingsControls.ႤႳ.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.settingsControls.ႤႳ, ctlSidebarBacktest.Ⴀ(1186632114, 1, null));
            this.settingsControls.ႤႳ.Image = (Image)resources.GetObject(VolumeOverlayForm.ResolveResourceString(20, null, 6, 914841639));
            this.settingsControls.ႤႳ.Name = ctlSidebarBacktest.Ⴀ(1186632123, 8, null);
            this.settingsControls.ႤႳ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.settingsControls.ႤႳ.Style = eDotNetBarStyle.StyleManagerControlled;
            this.significantMaxColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.significantMaxColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.significantMaxColorButton, ChartGroupForm.DecodeString(typeof(ႼႷ), 3, 1120990652));
            this.significantMaxColorButton.Image = (Image)resources.GetObject(MainForm.DecodeString(null, 5, 900949957, typeof(KagiSettingsPanel)));
            this.significantMaxColorButton.Name = ChartGroupForm.DecodeString(typeof(EnumHelper), 6, 1120990649);
            this.significantMaxColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.significantMaxColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this, MainForm.DecodeString(null, 3, 900949994, typeof(BacktestSettingsPanel.ႰႭႰ)));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.settingsControls.Ⴃ);
            this.Name = MainForm.DecodeString(null, 5, 900949896, typeof(miraFen.ctlChart.OnGetSpeechStatusDelegate));
            this.settingsControls.Ⴃ.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((ISupportInitialize)this.periodInput).EndInit();
            ((ISupportInitialize)this.levelsInput).EndInit();
            ((ISupportInitialize)this.settingsControls.Ⴜ).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The static constructor runs once, before the first instance is created or any static
        /// member is used, so the call below precedes all use of this form.
        /// </summary>
        [SecuritySafeCritical]
        static HeatmapSettingsForm()
        {
            TpoPriceStyleSettings.Ⴗ();
        }
    }
}
