/*
 * Builds a settings panel that loads the gamma exposure colors and opacities of a payoff chart
 * template into color pickers and sliders, and writes the user's edits back into the template.
 * DisplaySettings fills the controls from the template and ApplySettings copies them back, so
 * InitializeComponent must have run before either is called. Opacity is kept apart from color:
 * pickers show an opaque color while a slider in the same grid row holds the alpha byte, and the
 * two are joined again on apply. The class also holds a set of static helpers that run a single
 * property read, write or call only when two key arguments XOR to a fixed constant. Nested holder
 * classes group control references, and most of this panel's controls live in a GammaControls
 * instance.
 */
namespace IxroLio.Payoff.Forms
{
    using calneVo;
    using galdaLio.Options.PutCallParity;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using IxroLio.Payoff.Controls;
    using Support;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Charting = System.Windows.Forms.DataVisualization.Charting;

    public partial class ctlPayoffTemplateGammaExposure : UserControl, IPayoffSettingsView
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        private Label lblColor1;
        private ColorPickerButton cpbColor2;
        private Label lblGexNetSecondary;
        private ColorPickerButton cpbGexNetSecondaryColor;
        private Label lblGexUnderlyingNetPrice;
        private ColorPickerButton cpbGexUnderlyingNetPrice;
        private Label lblGexAgg;
        private ColorPickerButton cpbGexAggColor;
        private Label lblGexPutWall;
        private ColorPickerButton cpbGexCallWall;
        private Label lblOpacity;
        private Slider slOpacity1;
        private Slider slGexNetOpacity;
        private Slider slGexPutSecondaryOpacity;
        private Slider slOpacity2;
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so
        /// InitializeComponent can assign controls into this holder without a null reference.
        /// </summary>
        private GammaControls gammaControls = new GammaControls();

        /// <summary>
        /// A static constructor runs once, before the first instance is built, so the resource
        /// resolver is set up before InitializeComponent creates its ComponentResourceManager and
        /// loads resources.
        /// </summary>
        static ctlPayoffTemplateGammaExposure()
        {
            PayoffSettingsControl.EnsureResourceResolver();
        }

        /// <summary>
        /// Every setting starts at the designer defaults (sliders at 0) until DisplaySettings is
        /// called.
        /// </summary>
        public ctlPayoffTemplateGammaExposure()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns without touching any control if strategy or template is null; the history
        /// argument is not read. Each picker gets its color rebuilt with alpha 255, so a stored
        /// (128, 10, 20, 30) shows as (255, 10, 20, 30) and the alpha travels only through a
        /// slider.
        /// </summary>
        public void DisplaySettings(StrategyContext strategy, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings history)
        {
            if ((strategy == null) || (template == null)) return;
            // The color lookups take the template and two key arguments, which are passed to the
            // helpers exactly as written.
            this.gammaControls.CallPicker.SelectedColor = Color.FromArgb(255, ColorSettingsPanel.GetTemplateColor(template, 842, 838));
            this.cpbColor2.SelectedColor = Color.FromArgb(255, IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '\u02F7', '\u02D7'));
            this.gammaControls.PutPicker.SelectedColor = Color.FromArgb(255, ctlPortfolioHistoryDataColors.GetTemplateColor(template, 910, '\u03D1'));
            this.gammaControls.NetPicker.SelectedColor = Color.FromArgb(255, ColorSettingsPanel.GetTemplateColor(template, 549, 552));
            this.gammaControls.AggPicker.SelectedColor = Color.FromArgb(255, IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '\u0222', '\u023D'));
            this.cpbGexNetSecondaryColor.SelectedColor = Color.FromArgb(255, ctlPortfolioHistoryDataColors.GetTemplateColor(template, 413, '\u01C3'));
            this.cpbGexAggColor.SelectedColor = Color.FromArgb(255, ctlPortfolioHistoryDataColors.GetTemplateColor(template, 464, '\u01B8'));
            this.gammaControls.NetPricePicker.SelectedColor = Color.FromArgb(255, IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '\u009E', '\u00B5'));
            // A slider value is an alpha byte, 0 to 255, which fits the Maximum of 255 that
            // InitializeComponent gives every slider.
            this.slOpacity1.Value = ColorSettingsPanel.GetTemplateColor(template, 1015, 1019).A;
            this.slOpacity2.Value = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '\u03CC', '\u03EC').A;
            // From here the alphas come straight from template properties, and each slider is
            // matched to a property by the code, not by its name: NetSlider, for example, reads
            // GexPutColor.A.
            this.gammaControls.NetSlider.Value = template.GexPutColor.A;
            this.slGexPutSecondaryOpacity.Value = template.GexPutSecondaryColor.A;
            this.slGexNetOpacity.Value = template.GexNetColor.A;
            this.gammaControls.NetSecondarySlider.Value = template.GexNetSecondaryColor.A;
            this.gammaControls.AggSecondarySlider.Value = template.GexAggColor.A;
            this.gammaControls.AggSlider.Value = template.GexAggSecondaryColor.A;
            // The underlying, wall and flip colors are copied whole, alpha included, and have no
            // slider.
            this.gammaControls.UnderlyingPicker.SelectedColor = template.GexUnderlyingLast;
            this.cpbGexUnderlyingNetPrice.SelectedColor = template.GexUnderlyingNetPrice;
            this.cpbGexCallWall.SelectedColor = template.GexCallWall;
            this.gammaControls.PutWallPicker.SelectedColor = template.GexPutWall;
            this.gammaControls.FlipPicker.SelectedColor = template.GexGammaFlip;
        }

        /// <summary>
        /// Returns true once every value has been written. The strategy check runs first, so a null
        /// strategy returns false with no log entry even when the template is also null; only a
        /// null template with a valid strategy is logged.
        /// </summary>
        public bool ApplySettings(StrategyContext strategy, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings history)
        {
            if (strategy == null) return false;
            if (template == null)
            {
                // Writes a log entry through the shared logging helper, with a logger and message
                // text taken from the string helpers, and then reports failure.
                IxroLio.Payoff.Resources.ctlXHistoryRiskReward.WriteLogMessage<object, zalneBex.Logger>(ctlChartsCompound.GetLogger(857, '\u0336'), ctlChartsCompound.DecodeStringTable(null, 1, 0L, 925477446), '\u0388', 1001);
                return false;
            }
            // Color.FromArgb(alpha, color) keeps the picker's RGB and puts the slider value in as
            // alpha. A slider at 64 with a picker at (255, 200, 0, 0) gives (64, 200, 0, 0). The
            // first five writes go through ApplyChartColors helpers with key pairs, and the rest
            // assign template properties directly.
            frmComparisonPayoffSettings.ApplyChartColors(template, Color.FromArgb(this.slOpacity1.Value, this.gammaControls.CallPicker.SelectedColor), 610, 595);
            frmComparisonPayoffSettings.ApplyChartColors(template, Color.FromArgb(this.slOpacity2.Value, this.cpbColor2.SelectedColor), 371, 321);
            frmComparisonPayoffSettings.ApplyChartColors(template, Color.FromArgb(this.gammaControls.NetSlider.Value, this.gammaControls.PutPicker.SelectedColor), 473, 490);
            ctlXHistoryRiskReward.ApplyChartColors(template, Color.FromArgb(this.slGexPutSecondaryOpacity.Value, this.gammaControls.NetPicker.SelectedColor), '\u030B', 850);
            frmComparisonPayoffSettings.ApplyChartColors(template, Color.FromArgb(this.slGexNetOpacity.Value, this.gammaControls.AggPicker.SelectedColor), 829, 777);
            // Each slider is paired with the picker whose color it is written with, and a slider's
            // name does not always match the property it feeds.
            template.GexNetSecondaryColor = Color.FromArgb(this.gammaControls.NetSecondarySlider.Value, this.cpbGexNetSecondaryColor.SelectedColor);
            template.GexAggColor = Color.FromArgb(this.gammaControls.AggSecondarySlider.Value, this.cpbGexAggColor.SelectedColor);
            template.GexAggSecondaryColor = Color.FromArgb(this.gammaControls.AggSlider.Value, this.gammaControls.NetPricePicker.SelectedColor);
            // Whole colors go back unchanged, so any alpha the picker carries is kept.
            template.GexUnderlyingLast = this.gammaControls.UnderlyingPicker.SelectedColor;
            template.GexUnderlyingNetPrice = this.cpbGexUnderlyingNetPrice.SelectedColor;
            template.GexCallWall = this.cpbGexCallWall.SelectedColor;
            template.GexPutWall = this.gammaControls.PutWallPicker.SelectedColor;
            template.GexGammaFlip = this.gammaControls.FlipPicker.SelectedColor;
            return true;
        }

        /// <summary>
        /// Standard dispose pattern: owned components are released only on explicit disposal, and
        /// the base class is always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, suspends layout, and places the controls in a grid: labels in
        /// column 2, pickers in column 3 and sliders in column 4 for rows 2 to 9. Rows 10 to 14
        /// have only a label and picker, and row 1 holds the two header labels. Resources are
        /// applied before each control's Name is set. Pickers share a 12×12 swatch at offset (2,2).
        /// Sliders get Maximum 255, Step 16 and Value 0, and DisplaySettings overwrites those
        /// values later. The panel resumes layout and runs PerformLayout before the control itself
        /// resumes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ctlPayoffTemplateGammaExposure));
            this.gammaControls.LayoutPanel = new beeTableLayoutPanel();
            this.lblColor1 = new Label();
            this.gammaControls.ScaleLabel = new Label();
            this.gammaControls.HeaderLabel = new Label();
            this.gammaControls.RowLabel = new Label();
            this.gammaControls.CallPicker = new ColorPickerButton();
            this.cpbColor2 = new ColorPickerButton();
            this.gammaControls.PutPicker = new ColorPickerButton();
            this.gammaControls.NetPicker = new ColorPickerButton();
            this.gammaControls.AggLabel = new Label();
            this.lblGexNetSecondary = new Label();
            this.gammaControls.AggPicker = new ColorPickerButton();
            this.cpbGexNetSecondaryColor = new ColorPickerButton();
            this.gammaControls.NetPriceLabel = new Label();
            this.lblGexUnderlyingNetPrice = new Label();
            this.gammaControls.UnderlyingPicker = new ColorPickerButton();
            this.cpbGexUnderlyingNetPrice = new ColorPickerButton();
            this.lblGexAgg = new Label();
            this.gammaControls.LastLabel = new Label();
            this.cpbGexAggColor = new ColorPickerButton();
            this.gammaControls.NetPricePicker = new ColorPickerButton();
            this.gammaControls.SpotLabel = new Label();
            this.lblGexPutWall = new Label();
            this.gammaControls.NetLabel = new Label();
            this.cpbGexCallWall = new ColorPickerButton();
            this.gammaControls.PutWallPicker = new ColorPickerButton();
            this.gammaControls.FlipPicker = new ColorPickerButton();
            this.gammaControls.FlipLabel = new Label();
            this.lblOpacity = new Label();
            this.slOpacity1 = new Slider();
            this.slOpacity2 = new Slider();
            this.gammaControls.NetSlider = new Slider();
            this.slGexPutSecondaryOpacity = new Slider();
            this.slGexNetOpacity = new Slider();
            this.gammaControls.NetSecondarySlider = new Slider();
            this.gammaControls.AggSecondarySlider = new Slider();
            this.gammaControls.AggSlider = new Slider();
            this.gammaControls.LayoutPanel.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.gammaControls.LayoutPanel, ctlChartsCompound.DecodeStringTable(null, 7, 12L, 925477666));
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.AggSlider, 4, 9);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.AggSecondarySlider, 4, 8);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.NetSecondarySlider, 4, 7);
            this.gammaControls.LayoutPanel.Controls.Add(this.slGexNetOpacity, 4, 6);
            this.gammaControls.LayoutPanel.Controls.Add(this.slGexPutSecondaryOpacity, 4, 5);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.NetSlider, 4, 4);
            this.gammaControls.LayoutPanel.Controls.Add(this.slOpacity2, 4, 3);
            this.gammaControls.LayoutPanel.Controls.Add(this.slOpacity1, 4, 2);
            this.gammaControls.LayoutPanel.Controls.Add(this.lblColor1, 2, 2);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.ScaleLabel, 2, 3);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.HeaderLabel, 2, 4);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.RowLabel, 2, 5);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.CallPicker, 3, 2);
            this.gammaControls.LayoutPanel.Controls.Add(this.cpbColor2, 3, 3);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.PutPicker, 3, 4);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.NetPicker, 3, 5);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.AggLabel, 2, 6);
            this.gammaControls.LayoutPanel.Controls.Add(this.lblGexNetSecondary, 2, 7);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.AggPicker, 3, 6);
            this.gammaControls.LayoutPanel.Controls.Add(this.cpbGexNetSecondaryColor, 3, 7);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.NetPriceLabel, 2, 10);
            this.gammaControls.LayoutPanel.Controls.Add(this.lblGexUnderlyingNetPrice, 2, 11);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.UnderlyingPicker, 3, 10);
            this.gammaControls.LayoutPanel.Controls.Add(this.cpbGexUnderlyingNetPrice, 3, 11);
            this.gammaControls.LayoutPanel.Controls.Add(this.lblGexAgg, 2, 8);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.LastLabel, 2, 9);
            this.gammaControls.LayoutPanel.Controls.Add(this.cpbGexAggColor, 3, 8);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.NetPricePicker, 3, 9);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.SpotLabel, 2, 12);
            this.gammaControls.LayoutPanel.Controls.Add(this.lblGexPutWall, 2, 13);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.NetLabel, 2, 14);
            this.gammaControls.LayoutPanel.Controls.Add(this.cpbGexCallWall, 3, 12);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.PutWallPicker, 3, 13);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.FlipPicker, 3, 14);
            this.gammaControls.LayoutPanel.Controls.Add(this.gammaControls.FlipLabel, 3, 1);
            this.gammaControls.LayoutPanel.Controls.Add(this.lblOpacity, 4, 1);
            this.gammaControls.LayoutPanel.Name = ctlChartsCompound.DecodeStringTable(null, 2, 8L, 925477671);
            manager.ApplyResources(this.lblColor1, frmComparisonPayoffSettings.DecodeString(null, 1854200693, 3));
            this.lblColor1.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200689, 7);
            manager.ApplyResources(this.gammaControls.ScaleLabel, ctlChartsCompound.DecodeStringTable(null, 5, 10L, 925477688));
            this.gammaControls.ScaleLabel.Name = ctlChartsCompound.DecodeStringTable(null, 2, 11L, 925477695);
            manager.ApplyResources(this.gammaControls.HeaderLabel, ctlChartsCompound.DecodeStringTable(null, 5, 12L, 925477684));
            this.gammaControls.HeaderLabel.Name = ctlChartsCompound.DecodeStringTable(null, 4, 14L, 925477685);
            manager.ApplyResources(this.gammaControls.RowLabel, ctlChartsCompound.DecodeStringTable(null, 1, 14L, 925477786));
            this.gammaControls.RowLabel.Name = ctlChartsCompound.DecodeStringTable(null, 8, 11L, 925477779);
            this.gammaControls.CallPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.gammaControls.CallPicker, frmComparisonPayoffSettings.DecodeString(null, 1854200696, 2));
            this.gammaControls.CallPicker.Image = (Image)manager.GetObject(ctlXHistoryRiskReward.DecodeString(2, 3, 1851093991));
            this.gammaControls.CallPicker.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200702, 4);
            this.gammaControls.CallPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.gammaControls.CallPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cpbColor2.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.cpbColor2, ctlChartsCompound.DecodeStringTable(null, 7, 13L, 925477694));
            this.cpbColor2.Image = (Image)manager.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854199864, 2));
            this.cpbColor2.Name = ctlChartsCompound.DecodeStringTable(null, 8, 13L, 925477681);
            this.cpbColor2.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.cpbColor2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.gammaControls.PutPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.gammaControls.PutPicker, ctlXHistoryRiskReward.DecodeString(8, 4, 1851093178));
            this.gammaControls.PutPicker.Image = (Image)manager.GetObject(ctlChartsCompound.DecodeStringTable(null, 4, 6L, 925477517));
            this.gammaControls.PutPicker.Name = ctlXHistoryRiskReward.DecodeString(3, 8, 1851093174);
            this.gammaControls.PutPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.gammaControls.PutPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.gammaControls.NetPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.gammaControls.NetPicker, frmComparisonPayoffSettings.DecodeString(null, 1854200697, 7));
            this.gammaControls.NetPicker.Image = (Image)manager.GetObject(ctlXHistoryRiskReward.DecodeString(7, 1, 1851093999));
            this.gammaControls.NetPicker.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200701, 3);
            this.gammaControls.NetPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.gammaControls.NetPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this.gammaControls.AggLabel, frmComparisonPayoffSettings.DecodeString(null, 1854199842, 6));
            this.gammaControls.AggLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854199846, 2);
            manager.ApplyResources(this.lblGexNetSecondary, ctlChartsCompound.DecodeStringTable(null, 3, 7L, 925477730));
            this.lblGexNetSecondary.Name = ctlChartsCompound.DecodeStringTable(null, 6, 5L, 925477735);
            this.gammaControls.AggPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.gammaControls.AggPicker, ctlXHistoryRiskReward.DecodeString(12, 7, 1851093113));
            this.gammaControls.AggPicker.Image = (Image)manager.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854199852, 5));
            this.gammaControls.AggPicker.Name = ctlXHistoryRiskReward.DecodeString(13, 0, 1851093118);
            this.gammaControls.AggPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.gammaControls.AggPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cpbGexNetSecondaryColor.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.cpbGexNetSecondaryColor, ctlChartsCompound.DecodeStringTable(null, 7, 8L, 925477731));
            this.cpbGexNetSecondaryColor.Image = (Image)manager.GetObject(ctlChartsCompound.DecodeStringTable(null, 7, 9L, 925477624));
            this.cpbGexNetSecondaryColor.Name = ctlChartsCompound.DecodeStringTable(null, 5, 12L, 925477729);
            this.cpbGexNetSecondaryColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.cpbGexNetSecondaryColor.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this.gammaControls.NetPriceLabel, frmComparisonPayoffSettings.DecodeString(null, 1854200750, 7));
            this.gammaControls.NetPriceLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200746, 3);
            manager.ApplyResources(this.lblGexUnderlyingNetPrice, ctlChartsCompound.DecodeStringTable(null, 8, 7L, 925477747));
            this.lblGexUnderlyingNetPrice.Name = ctlChartsCompound.DecodeStringTable(null, 2, 6L, 925477753);
            this.gammaControls.UnderlyingPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.gammaControls.UnderlyingPicker, ctlChartsCompound.DecodeStringTable(null, 8, 2L, 925477610));
            this.gammaControls.UnderlyingPicker.Image = (Image)manager.GetObject(ctlXHistoryRiskReward.DecodeString(13, 1, 1851094009));
            this.gammaControls.UnderlyingPicker.Name = ctlChartsCompound.DecodeStringTable(null, 3, 11L, 925477601);
            this.gammaControls.UnderlyingPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.gammaControls.UnderlyingPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cpbGexUnderlyingNetPrice.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.cpbGexUnderlyingNetPrice, ctlChartsCompound.DecodeStringTable(null, 5, 11L, 925477743));
            this.cpbGexUnderlyingNetPrice.Image = (Image)manager.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854199890, 6));
            this.cpbGexUnderlyingNetPrice.Name = ctlChartsCompound.DecodeStringTable(null, 5, 7L, 925477743);
            this.cpbGexUnderlyingNetPrice.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.cpbGexUnderlyingNetPrice.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this.lblGexAgg, ctlXHistoryRiskReward.DecodeString(7, 2, 1851093057));
            this.lblGexAgg.Name = ctlXHistoryRiskReward.DecodeString(15, 7, 1851093060);
            manager.ApplyResources(this.gammaControls.LastLabel, ctlChartsCompound.DecodeStringTable(null, 3, 2L, 925477612));
            this.gammaControls.LastLabel.Name = ctlChartsCompound.DecodeStringTable(null, 8, 0L, 925477607);
            this.cpbGexAggColor.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.cpbGexAggColor, ctlChartsCompound.DecodeStringTable(null, 5, 15L, 925477755));
            this.cpbGexAggColor.Image = (Image)manager.GetObject(ctlXHistoryRiskReward.DecodeString(10, 8, 1851093115));
            this.cpbGexAggColor.Name = ctlChartsCompound.DecodeStringTable(null, 0, 10L, 925477758);
            this.cpbGexAggColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.cpbGexAggColor.Style = eDotNetBarStyle.StyleManagerControlled;
            this.gammaControls.NetPricePicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.gammaControls.NetPricePicker, ctlChartsCompound.DecodeStringTable(null, 6, 4L, 925477614));
            this.gammaControls.NetPricePicker.Image = (Image)manager.GetObject(ctlXHistoryRiskReward.DecodeString(15, 3, 1851093952));
            this.gammaControls.NetPricePicker.Name = ctlChartsCompound.DecodeStringTable(null, 6, 8L, 925477614);
            this.gammaControls.NetPricePicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.gammaControls.NetPricePicker.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this.gammaControls.SpotLabel, frmComparisonPayoffSettings.DecodeString(null, 1854200748, 8));
            this.gammaControls.SpotLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200743, 3);
            manager.ApplyResources(this.lblGexPutWall, ctlXHistoryRiskReward.DecodeString(7, 8, 1851093243));
            this.lblGexPutWall.Name = ctlXHistoryRiskReward.DecodeString(9, 2, 1851093233);
            manager.ApplyResources(this.gammaControls.NetLabel, ctlXHistoryRiskReward.DecodeString(7, 4, 1851093098));
            this.gammaControls.NetLabel.Name = ctlXHistoryRiskReward.DecodeString(0, 0, 1851093102);
            this.cpbGexCallWall.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.cpbGexCallWall, ctlChartsCompound.DecodeStringTable(null, 2, 2L, 925477751));
            this.cpbGexCallWall.Image = (Image)manager.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854199902, 1));
            this.cpbGexCallWall.Name = ctlChartsCompound.DecodeStringTable(null, 0, 8L, 925477749);
            this.cpbGexCallWall.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.cpbGexCallWall.Style = eDotNetBarStyle.StyleManagerControlled;
            this.gammaControls.PutWallPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.gammaControls.PutWallPicker, frmComparisonPayoffSettings.DecodeString(null, 1854199883, 1));
            this.gammaControls.PutWallPicker.Image = (Image)manager.GetObject(ctlChartsCompound.DecodeStringTable(null, 6, 13L, 925477587));
            this.gammaControls.PutWallPicker.Name = frmComparisonPayoffSettings.DecodeString(null, 1854199886, 4);
            this.gammaControls.PutWallPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.gammaControls.PutWallPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.gammaControls.FlipPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.gammaControls.FlipPicker, ctlChartsCompound.DecodeStringTable(null, 1, 15L, 925477593));
            this.gammaControls.FlipPicker.Image = (Image)manager.GetObject(ctlXHistoryRiskReward.DecodeString(9, 3, 1851093965));
            this.gammaControls.FlipPicker.Name = ctlChartsCompound.DecodeStringTable(null, 3, 0L, 925477595);
            this.gammaControls.FlipPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.gammaControls.FlipPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this.gammaControls.FlipLabel, frmComparisonPayoffSettings.DecodeString(null, 1854200571, 4));
            this.gammaControls.FlipLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200574, 1);
            manager.ApplyResources(this.lblOpacity, ctlChartsCompound.DecodeStringTable(null, 1, 9L, 925478093));
            this.lblOpacity.Name = ctlChartsCompound.DecodeStringTable(null, 3, 2L, 925478095);
            this.slOpacity1.BackgroundStyle.CornerType = eCornerType.Square;
            manager.ApplyResources(this.slOpacity1, frmComparisonPayoffSettings.DecodeString(null, 1854201813, 6));
            this.slOpacity1.LabelVisible = false;
            this.slOpacity1.Maximum = 255;
            this.slOpacity1.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201819, 8);
            this.slOpacity1.Step = 16;
            this.slOpacity1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.slOpacity1.Value = 0;
            this.slOpacity2.BackgroundStyle.CornerType = eCornerType.Square;
            manager.ApplyResources(this.slOpacity2, ctlChartsCompound.DecodeStringTable(null, 1, 8L, 925478424));
            this.slOpacity2.LabelVisible = false;
            this.slOpacity2.Maximum = 255;
            this.slOpacity2.Name = ctlChartsCompound.DecodeStringTable(null, 7, 8L, 925478430);
            this.slOpacity2.Step = 16;
            this.slOpacity2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.slOpacity2.Value = 0;
            this.gammaControls.NetSlider.BackgroundStyle.CornerType = eCornerType.Square;
            manager.ApplyResources(this.gammaControls.NetSlider, frmComparisonPayoffSettings.DecodeString(null, 1854201819, 3));
            this.gammaControls.NetSlider.LabelVisible = false;
            this.gammaControls.NetSlider.Maximum = 255;
            this.gammaControls.NetSlider.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201822, 6);
            this.gammaControls.NetSlider.Step = 16;
            this.gammaControls.NetSlider.Style = eDotNetBarStyle.StyleManagerControlled;
            this.gammaControls.NetSlider.Value = 0;
            this.slGexPutSecondaryOpacity.BackgroundStyle.CornerType = eCornerType.Square;
            manager.ApplyResources(this.slGexPutSecondaryOpacity, frmComparisonPayoffSettings.DecodeString(null, 1854201763, 7));
            this.slGexPutSecondaryOpacity.LabelVisible = false;
            this.slGexPutSecondaryOpacity.Maximum = 255;
            this.slGexPutSecondaryOpacity.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201761, 5);
            this.slGexPutSecondaryOpacity.Step = 16;
            this.slGexPutSecondaryOpacity.Style = eDotNetBarStyle.StyleManagerControlled;
            this.slGexPutSecondaryOpacity.Value = 0;
            this.slGexNetOpacity.BackgroundStyle.CornerType = eCornerType.Square;
            manager.ApplyResources(this.slGexNetOpacity, frmComparisonPayoffSettings.DecodeString(null, 1854201770, 4));
            this.slGexNetOpacity.LabelVisible = false;
            this.slGexNetOpacity.Maximum = 255;
            this.slGexNetOpacity.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201774, 0);
            this.slGexNetOpacity.Step = 16;
            this.slGexNetOpacity.Style = eDotNetBarStyle.StyleManagerControlled;
            this.slGexNetOpacity.Value = 0;
            this.gammaControls.NetSecondarySlider.BackgroundStyle.CornerType = eCornerType.Square;
            manager.ApplyResources(this.gammaControls.NetSecondarySlider, frmComparisonPayoffSettings.DecodeString(null, 1854201816, 5));
            this.gammaControls.NetSecondarySlider.LabelVisible = false;
            this.gammaControls.NetSecondarySlider.Maximum = 255;
            this.gammaControls.NetSecondarySlider.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201819, 6);
            this.gammaControls.NetSecondarySlider.Step = 16;
            this.gammaControls.NetSecondarySlider.Style = eDotNetBarStyle.StyleManagerControlled;
            this.gammaControls.NetSecondarySlider.Value = 0;
            this.gammaControls.AggSecondarySlider.BackgroundStyle.CornerType = eCornerType.Square;
            manager.ApplyResources(this.gammaControls.AggSecondarySlider, ctlChartsCompound.DecodeStringTable(null, 7, 8L, 925478420));
            this.gammaControls.AggSecondarySlider.LabelVisible = false;
            this.gammaControls.AggSecondarySlider.Maximum = 255;
            this.gammaControls.AggSecondarySlider.Name = ctlChartsCompound.DecodeStringTable(null, 8, 2L, 925478427);
            this.gammaControls.AggSecondarySlider.Step = 16;
            this.gammaControls.AggSecondarySlider.Style = eDotNetBarStyle.StyleManagerControlled;
            this.gammaControls.AggSecondarySlider.Value = 0;
            this.gammaControls.AggSlider.BackgroundStyle.CornerType = eCornerType.Square;
            manager.ApplyResources(this.gammaControls.AggSlider, ctlChartsCompound.DecodeStringTable(null, 5, 8L, 925478425));
            this.gammaControls.AggSlider.LabelVisible = false;
            this.gammaControls.AggSlider.Maximum = 255;
            this.gammaControls.AggSlider.Name = ctlChartsCompound.DecodeStringTable(null, 5, 7L, 925478425);
            this.gammaControls.AggSlider.Step = 16;
            this.gammaControls.AggSlider.Style = eDotNetBarStyle.StyleManagerControlled;
            this.gammaControls.AggSlider.Value = 0;
            manager.ApplyResources(this, ctlXHistoryRiskReward.DecodeString(8, 5, 1851094018));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.gammaControls.LayoutPanel);
            this.DoubleBuffered = true;
            this.Name = frmComparisonPayoffSettings.DecodeString(null, 1854199883, 4);
            this.gammaControls.LayoutPanel.ResumeLayout(false);
            this.gammaControls.LayoutPanel.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Char keys widen to int before the XOR. For 'A' (65) XOR 1, the result is 64, so
        /// DateTime.Now is returned; any other pair gives default(DateTime).
        /// </summary>
        internal static DateTime GetTimestamp(char key1, char key2)
        {
            return ((key2 ^ key1) - 64 == 0) ? DateTime.Now : default(DateTime);
        }

        /// <summary>
        /// Returns periodicity.Seconds only when the keys XOR to 28; otherwise it returns 5 without
        /// reading the argument.
        /// </summary>
        internal static int GetPeriodSeconds<T0>(T0 periodicity, char key1, int key2) where T0 : DataFeed.PeriodicityPair
        {
            return ((key1 ^ key2) - 28 == 0) ? periodicity.Seconds : 5;
        }

        /// <summary>
        /// Sets Visible only when the keys XOR to 63; any other pair leaves the control as it was.
        /// </summary>
        internal static void SetControlVisible<T0>(T0 control, bool visible, int key1, short key2) where T0 : Control
        {
            if ((key1 ^ key2) - 63 == 0)
            {
                control.Visible = visible;
            }
        }

        /// <summary>
        /// Callers must handle null, which comes back whenever the keys do not XOR to 37.
        /// </summary>
        internal static Charting.Axis GetAxisY<T0>(T0 area, char key1, short key2) where T0 : Charting.ChartArea
        {
            return ((key2 ^ key1) - 37 == 0) ? area.AxisY : null;
        }

        /// <summary>
        /// Writes BackSecondaryColor only for a key XOR of 62; otherwise the area is untouched.
        /// </summary>
        internal static void SetBackSecondaryColor<T0>(T0 area, Color color, short key1, short key2) where T0 : Charting.ChartArea
        {
            if ((key1 ^ key2) - 62 == 0)
            {
                area.BackSecondaryColor = color;
            }
        }

        /// <summary>
        /// Passes the id to HistoryContextManager.GetChartSelection when the keys XOR to 8 and
        /// returns null otherwise.
        /// </summary>
        internal static DataFeed.ChartSelection GetChartSelection(Guid id, char key1, char key2)
        {
            return ((key1 ^ key2) - 8 == 0) ? DataFeed.HistoryContextManager.GetChartSelection(id) : null;
        }

        /// <summary>
        /// Picks one of three results from the key XOR. With value 2 and bound 3, an XOR of 77
        /// gives Max = 3, an XOR of 78 gives Pow = 8, and any other XOR returns bound (3)
        /// unchanged.
        /// </summary>
        internal static double ComputeBound(double value, double bound, int key1, short key2)
        {
            switch ((key1 ^ key2) - 77)
            {
                case 0:
                    return Math.Max(value, bound);
                case 1:
                    return Math.Pow(value, bound);
                default:
                    return bound;
            }
        }

        /// <summary>
        /// Reads StandardDeviation only for a key XOR of 34; any other pair returns the fixed
        /// literal.
        /// </summary>
        internal static double GetStandardDeviation<T0>(T0 underlying, int key1, int key2) where T0 : Underlying
        {
            return ((key1 ^ key2) - 34 == 0) ? underlying.StandardDeviation : 1.044916382727873;
        }

        /// <summary>
        /// Returns ElapsedMilliseconds for a key XOR of 43; otherwise it returns 12 without reading
        /// the stopwatch.
        /// </summary>
        internal static long GetElapsedMilliseconds<T0>(T0 stopwatch, int key1, int key2) where T0 : System.Diagnostics.Stopwatch
        {
            return ((key2 ^ key1) - 43 == 0) ? stopwatch.ElapsedMilliseconds : 12L;
        }

        /// <summary>
        /// A key XOR other than 37 yields default(VerticalOverlay) instead of the template's
        /// CrossedOverlay.
        /// </summary>
        internal static PayoffChartTemplate.VerticalOverlay GetCrossedOverlay<T0>(T0 template, char key1, short key2) where T0 : PayoffChartTemplate
        {
            return ((key2 ^ key1) - 37 == 0) ? template.CrossedOverlay : default(PayoffChartTemplate.VerticalOverlay);
        }

        /// <summary>
        /// Sets BackGradientStyle on the data point properties only when the keys XOR to 66.
        /// </summary>
        internal static void SetBackGradientStyle<T0>(T0 properties, Charting.GradientStyle style, char key1, short key2) where T0 : Charting.DataPointCustomProperties
        {
            if ((key2 ^ key1) - 66 == 0)
            {
                properties.BackGradientStyle = style;
            }
        }

        /// <summary>
        /// Form.ActiveForm is read only for a key XOR of 74. Callers get null both for other keys
        /// and when the application has no active form.
        /// </summary>
        internal static Form GetActiveForm(short key1, int key2)
        {
            return ((key1 ^ key2) - 74 == 0) ? Form.ActiveForm : null;
        }

        /// <summary>
        /// No constant is subtracted here, so the handles are compared only when the two keys are
        /// equal (XOR 0). Any other pair returns true whatever the handles are.
        /// </summary>
        internal static bool AreHandlesDifferent(IntPtr handle, IntPtr other, int key1, char key2)
        {
            return ((key1 ^ key2) == 0) ? handle != other : true;
        }

        /// <summary>
        /// Returns the panel's RowStyles collection for a key XOR of 112 and null otherwise.
        /// </summary>
        internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, int key1, int key2) where T0 : TableLayoutPanel
        {
            return ((key2 ^ key1) - 112 == 0) ? panel.RowStyles : null;
        }

        /// <summary>
        /// Attaches the document to the print dialog only when the keys XOR to 104.
        /// </summary>
        internal static void SetPrintDocument<T0>(PrintDialog dialog, T0 document, char key1, int key2) where T0 : System.Drawing.Printing.PrintDocument
        {
            if ((key2 ^ key1) - 104 == 0)
            {
                dialog.Document = document;
            }
        }

        /// <summary>
        /// For a 100×40 rectangle, an XOR of 6 returns 100, an XOR of 7 returns 40, and any other
        /// pair returns 6. The ref parameter avoids copying the struct, and the rectangle is only
        /// read.
        /// </summary>
        internal static int GetRectangleSize(ref Rectangle rectangle, int key1, short key2)
        {
            switch ((key2 ^ key1) - 6)
            {
                case 0:
                    return rectangle.Width;
                case 1:
                    return rectangle.Height;
                default:
                    return 6;
            }
        }

        /// <summary>
        /// An XOR of 44 sets LineColor and 45 sets TitleForeColor; other pairs change nothing.
        /// </summary>
        internal static void SetAxisColors<T0>(T0 axis, Color color, short key1, int key2) where T0 : Charting.Axis
        {
            switch ((key2 ^ key1) - 44)
            {
                case 0:
                    axis.LineColor = color;
                    break;
                case 1:
                    axis.TitleForeColor = color;
                    break;
            }
        }

        /// <summary>
        /// Sets the grid's LineColor only for a key XOR of 121.
        /// </summary>
        internal static void SetGridColor<T0>(T0 grid, Color color, short key1, int key2) where T0 : Charting.Grid
        {
            if ((key2 ^ key1) - 121 == 0)
            {
                grid.LineColor = color;
            }
        }

        /// <summary>
        /// Sets the chart area's BackGradientStyle only for a key XOR of 56.
        /// </summary>
        internal static void SetChartAreaGradient<T0>(T0 area, Charting.GradientStyle style, int key1, short key2) where T0 : Charting.ChartArea
        {
            if ((key2 ^ key1) - 56 == 0)
            {
                area.BackGradientStyle = style;
            }
        }

        /// <summary>
        /// Assigns the color scheme part only when the keys XOR to 26.
        /// </summary>
        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, short key1, int key2) where T0 : ColorEx
        {
            if ((key1 ^ key2) - 26 == 0)
            {
                color.ColorSchemePart = part;
            }
        }

        /// <summary>
        /// For a key XOR of 56 this blocks the calling thread for the given milliseconds; otherwise
        /// it returns at once.
        /// </summary>
        internal static void Pause(int milliseconds, short key1, int key2)
        {
            if ((key1 ^ key2) - 56 == 0)
            {
                System.Threading.Thread.Sleep(milliseconds);
            }
        }

        /// <summary>
        /// For a key XOR of 96 the symbol is cast with as string, so a non-string becomes null, and
        /// the out results land in the caller's ref variables. Any other pair returns false and
        /// leaves results and valid as they were.
        /// </summary>
        internal static bool TryGetPutCallParity<T0, T1>(T1 underlying, T0 symbol, DateTime date, ref PutCallParityResults results, ref bool valid, int key1, int key2) where T0 : class where T1 : Underlying
        {
            if ((key2 ^ key1) - 96 == 0)
            {
                return underlying.GetPutCallParity(symbol as string, date, out results, out valid);
            }
            return false;
        }

        /// <summary>
        /// An XOR of 38 returns Quantity, 39 returns LotSize and 40 returns Last, each widened to
        /// double. Any other pair returns the fixed literal.
        /// </summary>
        internal static double GetSecurityValue<T0>(T0 security, char key1, char key2) where T0 : galdaLio.Security
        {
            switch ((key1 ^ key2) - 38)
            {
                case 0:
                    return security.Quantity;
                case 1:
                    return security.LotSize;
                case 2:
                    return security.Last;
                default:
                    return 0.1066496520150272;
            }
        }

        /// <summary>
        /// Sets the strategy's Changed flag only when the keys XOR to 127.
        /// </summary>
        internal static void SetChanged<T0>(T0 strategy, bool changed, short key1, short key2) where T0 : StrategyContext
        {
            if ((key2 ^ key1) - 127 == 0)
            {
                strategy.Changed = changed;
            }
        }

        /// <summary>
        /// Returns the legend item's SeriesName for a key XOR of 36 and null otherwise.
        /// </summary>
        internal static string GetSeriesName<T0>(T0 item, char key1, char key2) where T0 : Charting.LegendItem
        {
            return ((key2 ^ key1) - 36 == 0) ? item.SeriesName : null;
        }

        /// <summary>
        /// For a key XOR of 69, "chart.png" yields "chart". A non-string argument becomes null
        /// through the as cast, and GetFileNameWithoutExtension returns null for null.
        /// </summary>
        internal static string GetFileStem<T0>(T0 path, short key1, char key2) where T0 : class
        {
            return ((key1 ^ key2) - 69 == 0) ? System.IO.Path.GetFileNameWithoutExtension(path as string) : null;
        }

        /// <summary>
        /// Sets the legend's Docking only for a key XOR of 126.
        /// </summary>
        internal static void SetLegendDocking<T0>(T0 legend, Charting.Docking docking, short key1, char key2) where T0 : Charting.Legend
        {
            if ((key2 ^ key1) - 126 == 0)
            {
                legend.Docking = docking;
            }
        }

        /// <summary>
        /// For a key XOR of 25 the form is shown modally and the call blocks until it closes.
        /// Otherwise nothing is shown and DialogResult.None is returned.
        /// </summary>
        internal static DialogResult ShowDialogResult<T0>(T0 form, char key1, short key2) where T0 : Form
        {
            return ((key1 ^ key2) - 25 == 0) ? form.ShowDialog() : DialogResult.None;
        }

        /// <summary>
        /// Returns the event's LegendName for a key XOR of 117 and null otherwise.
        /// </summary>
        internal static string GetLegendName<T0>(T0 args, short key1, char key2) where T0 : Charting.CustomizeLegendEventArgs
        {
            return ((key1 ^ key2) - 117 == 0) ? args.LegendName : null;
        }

        /// <summary>
        /// For a key XOR of 12 the format is cast with as string, so a non-string sets
        /// DisplayFormat to null.
        /// </summary>
        internal static void SetDisplayFormat<T0, T1>(T0 input, T1 format, short key1, int key2) where T0 : NumericInputBase where T1 : class
        {
            if ((key1 ^ key2) - 12 == 0)
            {
                input.DisplayFormat = format as string;
            }
        }

        /// <summary>
        /// Sets the combo box Style only when the keys XOR to 81.
        /// </summary>
        internal static void SetComboBoxStyle<T0>(T0 comboBox, eDotNetBarStyle style, short key1, int key2) where T0 : ComboBoxEx
        {
            if ((key1 ^ key2) - 81 == 0)
            {
                comboBox.Style = style;
            }
        }

        /// <summary>
        /// An XOR of 118 sets ShowStandardDeviations and 119 sets ShowPaperTrading; other pairs
        /// change neither flag.
        /// </summary>
        internal static void SetOverlayFlags<T0>(T0 template, bool value, int key1, short key2) where T0 : PayoffChartTemplate
        {
            switch ((key2 ^ key1) - 118)
            {
                case 0:
                    template.ShowStandardDeviations = value;
                    break;
                case 1:
                    template.ShowPaperTrading = value;
                    break;
            }
        }

        /// <summary>
        /// Sets SelectedIndex only for a key XOR of 9, so list controls raise their selection
        /// events only in that case.
        /// </summary>
        internal static void SetSelectedIndex<T0>(T0 list, int index, char key1, int key2) where T0 : ListControl
        {
            if ((key1 ^ key2) - 9 == 0)
            {
                list.SelectedIndex = index;
            }
        }

        internal sealed partial class ChartControls
        {
            /// <summary>
            /// Mouse event arguments and two doubles, stored together in one ThreadSafeObject.
            /// </summary>
            internal ThreadSafeObject<Tuple<MouseEventArgs, double, double>> MouseState;
            internal Charting.Series PriceSeries;
            internal Charting.Series GammaSeries;
            internal Charting.Series NetSeries;
            internal Charting.Series AggregateSeries;
            internal Charting.Series CallSeries;
            internal Charting.Series PutSeries;
            internal Charting.StripLine ZeroStripLine;
            internal Charting.StripLine SpotStripLine;
            internal double CursorValue;
            internal bool IsDragging;
            internal double ReferencePrice;
            internal System.Threading.Timer RefreshTimer;
            internal int ActiveIndex;
            internal HorizontalValueMarker SpotMarker;
            internal ThreadSafeLong LastUpdateTicks;
            internal ThreadSafeLong LastRenderTicks;
            internal bool IsRendering;
            internal System.Threading.Timer AnimationTimer;
            internal int FrameCount;
            internal bool IsLoaded;
            internal System.Threading.Thread WorkerThread;
            internal bool IsBusy;
            internal bool IsDirty;
            internal beeTableLayoutPanel ChartLayout;
            internal Label StatusLabel;
            internal Label HintLabel;
            internal ToolStripMenuItem ExportMenuItem;
            internal ToolStripMenuItem CopyMenuItem;
            internal ToolStripMenuItem PrintMenuItem;
            internal ToolStripMenuItem SaveMenuItem;
            internal Label TitleLabel;
            internal SaveFileDialog SaveDialog;
            internal ToolStripMenuItem ZoomMenuItem;
            internal ToolStripMenuItem ResetMenuItem;
            internal beeTableLayoutPanel LegendLayout;
            internal Label XAxisLabel;
            internal Label YAxisLabel;
            internal Label NoteLabel;
            internal Label FooterLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx PeriodComboBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolComboBox;
            internal Label SymbolLabel;
            internal Panel ChartPanel;
            internal Label PeriodLabel;

            /// <summary>
            /// Empty constructor, so every field stays null, zero or false until a caller assigns
            /// it.
            /// </summary>
            internal ChartControls()
            {
            }
        }

        /// <summary>
        /// Holds most of the settings panel's controls. InitializeComponent fills every field, and
        /// DisplaySettings and ApplySettings then read and write them alongside the panel's own
        /// fields.
        /// </summary>
        internal sealed class GammaControls
        {
            internal beeTableLayoutPanel LayoutPanel;
            internal Label ScaleLabel;
            internal Label HeaderLabel;
            internal Label RowLabel;
            internal ColorPickerButton CallPicker;
            internal ColorPickerButton PutPicker;
            internal ColorPickerButton NetPicker;
            internal Label AggLabel;
            internal ColorPickerButton AggPicker;
            internal Label NetPriceLabel;
            internal ColorPickerButton UnderlyingPicker;
            internal Label LastLabel;
            internal ColorPickerButton NetPricePicker;
            internal Label SpotLabel;
            internal Label NetLabel;
            internal ColorPickerButton PutWallPicker;
            internal ColorPickerButton FlipPicker;
            internal Label FlipLabel;
            internal Slider AggSlider;
            internal Slider AggSecondarySlider;
            internal Slider NetSecondarySlider;
            internal Slider NetSlider;

            /// <summary>
            /// The fields start null until InitializeComponent assigns them.
            /// </summary>
            internal GammaControls()
            {
            }
        }

        /// <summary>
        /// Groups references for a tabbed settings layout with OK and Cancel buttons; every field
        /// is null until assigned.
        /// </summary>
        internal sealed class TabControls
        {
            internal IContainer Components;
            internal ButtonX OkButton;
            internal ButtonX CancelButton;
            internal SuperTabControl SettingsTabs;
            internal SuperTabItem GeneralTab;
            internal SuperTabControlPanel GeneralPanel;
            internal SuperTabControlPanel ThemePanel;
            internal SuperTabItem ColorsTab;
            internal SuperTabControlPanel SlidersPanel;
            internal SuperTabControlPanel LegendPanel;
            internal SuperTabItem LegendTab;
            internal SuperTabControlPanel LegendTabPanel;
            internal PanelEx ColorPanel;
            internal PanelEx SliderPanel;
            internal PanelEx LabelPanel;
            internal SuperTabControlPanel AdvancedPanel;
            internal SuperTabControlPanel DefaultPanel;
            internal PanelEx FooterPanel;

            internal TabControls()
            {
            }
        }

        /// <summary>
        /// Groups labels and a single swatch picker; the empty constructor leaves all six fields
        /// null.
        /// </summary>
        internal sealed class LegendControls
        {
            internal Label NameLabel;
            internal Label ValueLabel;
            internal Label CountLabel;
            internal Label ColorLabel;
            internal Label SwatchLabel;
            internal ColorPickerButton SwatchPicker;

            internal LegendControls()
            {
            }
        }
    }
}
