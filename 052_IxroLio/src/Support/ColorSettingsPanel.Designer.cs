namespace Support
{
    using beeUI;

    internal sealed partial class ColorSettingsPanel : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label lblPutOiColor;
        private System.Windows.Forms.Label lblCallGexColor;
        private System.Windows.Forms.Label lblCursorLinesColor;
        private System.Windows.Forms.Label lblAtExpireSeriesColor;
        private System.Windows.Forms.Label lblVegaColor;
        private System.Windows.Forms.Label lblGammaColor;

        internal DevComponents.DotNetBar.ColorPickerButton OpenInterestCallPicker;
        internal DevComponents.DotNetBar.ColorPickerButton OpenInterestPutPicker;
        internal DevComponents.DotNetBar.ColorPickerButton GexCallPicker;
        internal DevComponents.DotNetBar.ColorPickerButton GexPutPicker;
        internal DevComponents.DotNetBar.ColorPickerButton CrossedUpBarPicker;
        internal DevComponents.DotNetBar.ColorPickerButton UnderlyingPicker;
        internal DevComponents.DotNetBar.ColorPickerButton CursorLinesPicker;
        internal DevComponents.DotNetBar.ColorPickerButton AtExpiryPicker;
        internal DevComponents.DotNetBar.ColorPickerButton AreaBottomPicker;
        internal DevComponents.DotNetBar.ColorPickerButton ThetaPicker;
        internal DevComponents.DotNetBar.ColorPickerButton VegaPicker;
        internal DevComponents.DotNetBar.ColorPickerButton DeltaPicker;
        internal DevComponents.DotNetBar.ColorPickerButton GammaPicker;
        private System.Windows.Forms.Label lblColorHeader;

        internal DevComponents.DotNetBar.ColorPickerButton PriceBandPicker;
        internal DevComponents.DotNetBar.Controls.Slider ValueSlider;
        internal DevComponents.DotNetBar.ColorPickerButton BandPicker;

        private PayoffTemplateControl.LayoutControls layout = new PayoffTemplateControl.LayoutControls();

        public ColorSettingsPanel()
        {
            InitializeComponent();
        }

        #region Componente Designer generated code

        /// <summary>Limpeza de todos os recursos que estão sendo usados.</summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (layout.components != null)
                    layout.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorSettingsPanel));
            this.layout.layoutPanel = new beeTableLayoutPanel();
            this.layout.titleLabel = new System.Windows.Forms.Label();
            this.lblPutOiColor = new System.Windows.Forms.Label();
            this.lblCallGexColor = new System.Windows.Forms.Label();
            this.layout.subtitleLabel = new System.Windows.Forms.Label();
            this.layout.captionLabel = new System.Windows.Forms.Label();
            this.layout.valueLabel = new System.Windows.Forms.Label();
            this.lblCursorLinesColor = new System.Windows.Forms.Label();
            this.lblAtExpireSeriesColor = new System.Windows.Forms.Label();
            this.layout.noteLabel = new System.Windows.Forms.Label();
            this.layout.footerLabel = new System.Windows.Forms.Label();
            this.lblVegaColor = new System.Windows.Forms.Label();
            this.layout.leftLabel = new System.Windows.Forms.Label();
            this.lblGammaColor = new System.Windows.Forms.Label();
            this.OpenInterestCallPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.OpenInterestPutPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.GexCallPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.GexPutPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.CrossedUpBarPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.UnderlyingPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.CursorLinesPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.AtExpiryPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.AreaBottomPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.ThetaPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.VegaPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.DeltaPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.GammaPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblColorHeader = new System.Windows.Forms.Label();
            this.layout.rightLabel = new System.Windows.Forms.Label();
            this.layout.firstLabel = new System.Windows.Forms.Label();
            this.PriceBandPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.ValueSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.layout.secondLabel = new System.Windows.Forms.Label();
            this.BandPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.layout.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.layout.layoutPanel, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 3L, 925477686));
            this.layout.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.layout.layoutPanel.Controls.Add(this.layout.titleLabel, 1, 2);
            this.layout.layoutPanel.Controls.Add(this.lblPutOiColor, 1, 3);
            this.layout.layoutPanel.Controls.Add(this.lblCallGexColor, 1, 4);
            this.layout.layoutPanel.Controls.Add(this.layout.subtitleLabel, 1, 5);
            this.layout.layoutPanel.Controls.Add(this.layout.captionLabel, 1, 6);
            this.layout.layoutPanel.Controls.Add(this.layout.valueLabel, 1, 7);
            this.layout.layoutPanel.Controls.Add(this.lblCursorLinesColor, 1, 8);
            this.layout.layoutPanel.Controls.Add(this.lblAtExpireSeriesColor, 1, 9);
            this.layout.layoutPanel.Controls.Add(this.layout.noteLabel, 1, 11);
            this.layout.layoutPanel.Controls.Add(this.layout.footerLabel, 1, 12);
            this.layout.layoutPanel.Controls.Add(this.lblVegaColor, 1, 13);
            this.layout.layoutPanel.Controls.Add(this.layout.leftLabel, 1, 14);
            this.layout.layoutPanel.Controls.Add(this.lblGammaColor, 1, 15);
            this.layout.layoutPanel.Controls.Add(this.OpenInterestCallPicker, 3, 2);
            this.layout.layoutPanel.Controls.Add(this.OpenInterestPutPicker, 3, 3);
            this.layout.layoutPanel.Controls.Add(this.GexCallPicker, 3, 4);
            this.layout.layoutPanel.Controls.Add(this.GexPutPicker, 3, 5);
            this.layout.layoutPanel.Controls.Add(this.CrossedUpBarPicker, 3, 6);
            this.layout.layoutPanel.Controls.Add(this.UnderlyingPicker, 3, 7);
            this.layout.layoutPanel.Controls.Add(this.CursorLinesPicker, 3, 8);
            this.layout.layoutPanel.Controls.Add(this.AtExpiryPicker, 3, 9);
            this.layout.layoutPanel.Controls.Add(this.AreaBottomPicker, 3, 11);
            this.layout.layoutPanel.Controls.Add(this.ThetaPicker, 3, 12);
            this.layout.layoutPanel.Controls.Add(this.VegaPicker, 3, 13);
            this.layout.layoutPanel.Controls.Add(this.DeltaPicker, 3, 14);
            this.layout.layoutPanel.Controls.Add(this.GammaPicker, 3, 15);
            this.layout.layoutPanel.Controls.Add(this.lblColorHeader, 3, 1);
            this.layout.layoutPanel.Controls.Add(this.layout.rightLabel, 4, 1);
            this.layout.layoutPanel.Controls.Add(this.layout.firstLabel, 1, 10);
            this.layout.layoutPanel.Controls.Add(this.PriceBandPicker, 3, 10);
            this.layout.layoutPanel.Controls.Add(this.ValueSlider, 4, 10);
            this.layout.layoutPanel.Controls.Add(this.layout.secondLabel, 1, 16);
            this.layout.layoutPanel.Controls.Add(this.BandPicker, 3, 16);
            this.layout.layoutPanel.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 1L, 925477680);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.layout.titleLabel, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 0L, 925477693));
            this.layout.layoutPanel.SetColumnSpan(this.layout.titleLabel, 2);
            this.layout.titleLabel.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 3L, 925477694);
            // 
            // lblPutOiColor
            // 
            resources.ApplyResources(this.lblPutOiColor, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200689, 7));
            this.layout.layoutPanel.SetColumnSpan(this.lblPutOiColor, 2);
            this.lblPutOiColor.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200702, 8);
            // 
            // lblCallGexColor
            // 
            resources.ApplyResources(this.lblCallGexColor, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(9, 6, 1851093180));
            this.layout.layoutPanel.SetColumnSpan(this.lblCallGexColor, 2);
            this.lblCallGexColor.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(5, 7, 1851093181);
            // 
            // subtitleLabel
            // 
            resources.ApplyResources(this.layout.subtitleLabel, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 10L, 925477681));
            this.layout.layoutPanel.SetColumnSpan(this.layout.subtitleLabel, 2);
            this.layout.subtitleLabel.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 1L, 925477690);
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.layout.captionLabel, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200703, 5));
            this.layout.layoutPanel.SetColumnSpan(this.layout.captionLabel, 2);
            this.layout.captionLabel.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200696, 2);
            // 
            // valueLabel
            // 
            resources.ApplyResources(this.layout.valueLabel, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(14, 0, 1851093182));
            this.layout.layoutPanel.SetColumnSpan(this.layout.valueLabel, 2);
            this.layout.valueLabel.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(1, 6, 1851093176);
            // 
            // lblCursorLinesColor
            // 
            resources.ApplyResources(this.lblCursorLinesColor, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 13L, 925477664));
            this.layout.layoutPanel.SetColumnSpan(this.lblCursorLinesColor, 2);
            this.lblCursorLinesColor.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 10L, 925477669);
            // 
            // lblAtExpireSeriesColor
            // 
            resources.ApplyResources(this.lblAtExpireSeriesColor, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200697, 7));
            this.layout.layoutPanel.SetColumnSpan(this.lblAtExpireSeriesColor, 2);
            this.lblAtExpireSeriesColor.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200698, 4);
            // 
            // noteLabel
            // 
            resources.ApplyResources(this.layout.noteLabel, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201557, 2));
            this.layout.layoutPanel.SetColumnSpan(this.layout.noteLabel, 2);
            this.layout.noteLabel.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201555, 4);
            // 
            // footerLabel
            // 
            resources.ApplyResources(this.layout.footerLabel, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 10L, 925478821));
            this.layout.layoutPanel.SetColumnSpan(this.layout.footerLabel, 2);
            this.layout.footerLabel.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 15L, 925478817);
            // 
            // lblVegaColor
            // 
            resources.ApplyResources(this.lblVegaColor, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(10, 2, 1851094159));
            this.layout.layoutPanel.SetColumnSpan(this.lblVegaColor, 2);
            this.lblVegaColor.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(4, 7, 1851094154);
            // 
            // leftLabel
            // 
            resources.ApplyResources(this.layout.leftLabel, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(13, 7, 1851094385));
            this.layout.layoutPanel.SetColumnSpan(this.layout.leftLabel, 2);
            this.layout.leftLabel.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(10, 0, 1851094390);
            // 
            // lblGammaColor
            // 
            resources.ApplyResources(this.lblGammaColor, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201550, 3));
            this.layout.layoutPanel.SetColumnSpan(this.lblGammaColor, 2);
            this.lblGammaColor.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201544, 5);
            // 
            // OpenInterestCallPicker
            // 
            this.OpenInterestCallPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.OpenInterestCallPicker, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(10, 8, 1851094329));
            this.OpenInterestCallPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200682, 8))));
            this.OpenInterestCallPicker.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(14, 0, 1851094321);
            this.OpenInterestCallPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.OpenInterestCallPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OpenInterestPutPicker
            // 
            this.OpenInterestPutPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.OpenInterestPutPicker, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 7L, 925478808));
            this.OpenInterestPutPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 13L, 925477664))));
            this.OpenInterestPutPicker.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 7L, 925478808);
            this.OpenInterestPutPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.OpenInterestPutPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // GexCallPicker
            // 
            this.GexCallPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.GexCallPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201564, 0));
            this.GexCallPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(3, 3, 1851093121))));
            this.GexCallPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201556, 8);
            this.GexCallPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.GexCallPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // GexPutPicker
            // 
            this.GexPutPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.GexPutPicker, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 5L, 925478735));
            this.GexPutPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200686, 3))));
            this.GexPutPicker.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 3L, 925478735);
            this.GexPutPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.GexPutPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CrossedUpBarPicker
            // 
            this.CrossedUpBarPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.CrossedUpBarPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201593, 6));
            this.CrossedUpBarPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 15L, 925477653))));
            this.CrossedUpBarPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201591, 8);
            this.CrossedUpBarPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.CrossedUpBarPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // UnderlyingPicker
            // 
            this.UnderlyingPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.UnderlyingPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201767, 3));
            this.UnderlyingPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(4, 6, 1851093131))));
            this.UnderlyingPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201767, 3);
            this.UnderlyingPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.UnderlyingPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CursorLinesPicker
            // 
            this.CursorLinesPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.CursorLinesPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201770, 4));
            this.CursorLinesPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200730, 2))));
            this.CursorLinesPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201769, 7);
            this.CursorLinesPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.CursorLinesPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // AtExpiryPicker
            // 
            this.AtExpiryPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.AtExpiryPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201821, 0));
            this.AtExpiryPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 0L, 925477661))));
            this.AtExpiryPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201813, 8);
            this.AtExpiryPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.AtExpiryPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // AreaBottomPicker
            // 
            this.AreaBottomPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.AreaBottomPicker, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 11L, 925478416));
            this.AreaBottomPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(9, 7, 1851093151))));
            this.AreaBottomPicker.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 0L, 925478417);
            this.AreaBottomPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.AreaBottomPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ThetaPicker
            // 
            this.ThetaPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ThetaPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201814, 5));
            this.ThetaPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200708, 7))));
            this.ThetaPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201808, 3);
            this.ThetaPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ThetaPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // VegaPicker
            // 
            this.VegaPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.VegaPicker, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 4, 3L, 925478429));
            this.VegaPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 9L, 925477647))));
            this.VegaPicker.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 1L, 925478427);
            this.VegaPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.VegaPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // DeltaPicker
            // 
            this.DeltaPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.DeltaPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201820, 4));
            this.DeltaPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(14, 6, 1851093093))));
            this.DeltaPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201818, 2);
            this.DeltaPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.DeltaPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // GammaPicker
            // 
            this.GammaPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.GammaPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201761, 8));
            this.GammaPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200713, 7))));
            this.GammaPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201775, 6);
            this.GammaPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.GammaPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblColorHeader
            // 
            resources.ApplyResources(this.lblColorHeader, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 9L, 925478420));
            this.lblColorHeader.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 11L, 925478429);
            // 
            // rightLabel
            // 
            resources.ApplyResources(this.layout.rightLabel, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201795, 1));
            this.layout.rightLabel.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201796, 6);
            // 
            // firstLabel
            // 
            resources.ApplyResources(this.layout.firstLabel, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 2L, 925477744));
            this.layout.layoutPanel.SetColumnSpan(this.layout.firstLabel, 2);
            this.layout.firstLabel.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 6L, 925477750);
            // 
            // PriceBandPicker
            // 
            this.PriceBandPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.PriceBandPicker, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(5, 3, 1851093101));
            this.PriceBandPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200764, 5))));
            this.PriceBandPicker.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(7, 0, 1851093102);
            this.PriceBandPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.PriceBandPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ValueSlider
            // 
            this.ValueSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ValueSlider, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(6, 6, 1851093237));
            this.ValueSlider.LabelVisible = false;
            this.ValueSlider.Maximum = 255;
            this.ValueSlider.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(1, 1, 1851093234);
            this.ValueSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ValueSlider.Value = 0;
            // 
            // secondLabel
            // 
            resources.ApplyResources(this.layout.secondLabel, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200743, 3));
            this.layout.layoutPanel.SetColumnSpan(this.layout.secondLabel, 2);
            this.layout.secondLabel.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200736, 4);
            // 
            // BandPicker
            // 
            this.BandPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BandPicker, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 4, 3L, 925477754));
            this.BandPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(10, 4, 1851093111))));
            this.BandPicker.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 6L, 925477758);
            this.BandPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.BandPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorSettingsPanel
            // 
            resources.ApplyResources(this, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(0, 6, 1851094017));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.layout.layoutPanel);
            this.DoubleBuffered = true;
            this.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200916, 1);
            this.layout.layoutPanel.ResumeLayout(false);
            this.layout.layoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
