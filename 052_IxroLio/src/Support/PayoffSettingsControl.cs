/*
 * A WinForms user control that shows and edits the colors of a payoff chart template through a
 * grid of labelled color picker buttons. DisplaySettings copies template colors into the pickers,
 * and ApplySettings writes the pickers back into the template; both leave the template alone when
 * context or template is null, and neither reads the settings argument. The labels and pickers are
 * split between this control's own fields and the colorControls holder, which InitializeComponent
 * fills and places in one table layout. The constructor shows or hides the row 5 picker by
 * permission and collapses that row when it is hidden.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;

#endregion

namespace Support
{
    internal sealed partial class PayoffSettingsControl : UserControl, IPayoffSettingsView
    {
        private System.Windows.Forms.Label lblDividends;
        private System.Windows.Forms.Label lblRowThree;
        private System.Windows.Forms.Label lblStddev;
        private System.Windows.Forms.Label lblMontecarlo;
        private System.Windows.Forms.Label lblUnderlyingExcursion;
        private DevComponents.DotNetBar.ColorPickerButton btnRowOneColor;
        private DevComponents.DotNetBar.ColorPickerButton btnRowFourColor;
        private DevComponents.DotNetBar.ColorPickerButton btnBepColor;
        private DevComponents.DotNetBar.ColorPickerButton btnStddevColor;
        private DevComponents.DotNetBar.ColorPickerButton btnMontecarloColor;
        private System.Windows.Forms.Label lblRowFive;
        private DevComponents.DotNetBar.ColorPickerButton btnTheoreticalExcursionColor;
        /// <summary>
        /// Created when the field is initialized, before the constructor body runs, because
        /// InitializeComponent assigns the table layout, labels and pickers into its members;
        /// Dispose releases its components container.
        /// </summary>
        private IxroLio.Payoff.Resources.ctlSimplePayoff.PayoffColorControls colorControls = new IxroLio.Payoff.Resources.ctlSimplePayoff.PayoffColorControls();

        public PayoffSettingsControl()
        {
            // Must run first: the lines below read ColorButtonEighth, lblRowFive and
            // tableLayout.RowStyles, which are null until InitializeComponent creates them.
            InitializeComponent();

            colorControls.ColorButtonEighth.Visible = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.CheckPermission(UserPermissions.PayoffAdvancedColors, 272, 293);
            // The label's visibility is derived from the picker that sits in the same table row,
            // so label and picker are shown or hidden together.
            lblRowFive.Visible = IxroLio.Payoff.Forms.frmPayoffTemplateSettings.GetControlState(colorControls.ColorButtonEighth, '\u0356', 867);
            if (!colorControls.ColorButtonEighth.Visible)
            {
                // Index 5 is the row where InitializeComponent places lblRowFive and
                // ColorButtonEighth; a zero height keeps a blank gap from appearing between rows 4
                // and 6.
                colorControls.tableLayout.RowStyles[5].Height = 0f;
            }
        }

        #region Public Methods

        /// <summary>
        /// Seven pickers are filled through lookup helpers and seven straight from named template
        /// properties; on null input it returns early and the pickers keep whatever they showed
        /// before.
        /// </summary>
        public void DisplaySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings settings)
        {
            if (context == null || template == null)
            {
                return;
            }

            btnRowOneColor.SelectedColor = ColorSettingsPanel.GetTemplateColor(template, 942, 956);
            colorControls.ColorButtonFirst.SelectedColor = IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.GetTemplateColor(template, 136, 'ë');
            colorControls.ColorButtonThird.SelectedColor = ColorSettingsPanel.GetTemplateColor(template, 331, 347);
            colorControls.ColorButtonFourth.SelectedColor = IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.GetTemplateColor(template, 432, '\u01D6');
            colorControls.ColorButtonSecond.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '\u0294', '\u02B3');
            btnRowFourColor.SelectedColor = IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.GetTemplateColor(template, 457, '\u01AC');
            colorControls.ColorButtonEighth.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '\u018D', '\u01A5');

            // ColorButtonSixth is loaded from GreekColor here, but ApplySettings writes it back
            // through a helper call rather than to GreekColor directly.
            colorControls.ColorButtonSixth.SelectedColor = template.GreekColor;
            btnBepColor.SelectedColor = template.BepColor;
            btnStddevColor.SelectedColor = template.StddevColor;
            colorControls.ColorButtonSeventh.SelectedColor = template.ProbabilityMapColor;
            btnMontecarloColor.SelectedColor = template.MontecarloColor;
            colorControls.ColorButtonFifth.SelectedColor = template.UnderlyingExcursionColor;
            btnTheoreticalExcursionColor.SelectedColor = template.TheoreticalExcursionLineColor;
        }

        /// <summary>
        /// Returns false and logs when context or template is null, with nothing written; otherwise
        /// it writes every picker and returns true.
        /// </summary>
        public bool ApplySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings settings)
        {
            if (context == null || template == null)
            {
                IxroLio.Payoff.Resources.ctlXHistoryRiskReward.LogMessage<object, zalneBex.Logger>(IxroLio.Payoff.Controls.ctlChartsCompound.GetLogger(482, '\u018D'), IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 6L, 925477862), 'w', 22);
                return false;
            }

            // Seven pickers go through ApplyChartColors overloads. They are not the same seven
            // that DisplaySettings reads through helpers: ColorButtonFourth is written directly
            // below, and ColorButtonSixth is written here. The eighth picker is written even when
            // the constructor hid it, carrying whatever DisplaySettings loaded.
            PayoffColorSettingsPanel.ApplyChartColors(template, btnRowOneColor.SelectedColor, '\u03A8', 975);
            PayoffColorSettingsPanel.ApplyChartColors(template, colorControls.ColorButtonFirst.SelectedColor, '%', 77);
            PayoffColorSettingsPanel.ApplyChartColors(template, colorControls.ColorButtonSecond.SelectedColor, '\u0394', 1021);
            IxroLio.Payoff.Controls.ctlXHistoryRiskReward.ApplyChartColors(template, btnRowFourColor.SelectedColor, '\u03C3', 923);
            IxroLio.Payoff.Forms.frmComparisonPayoffSettings.ApplyChartColors(template, colorControls.ColorButtonEighth.SelectedColor, 477, 498);
            IxroLio.Payoff.Forms.frmComparisonPayoffSettings.ApplyChartColors(template, colorControls.ColorButtonThird.SelectedColor, 990, 1006);
            IxroLio.Payoff.Forms.frmComparisonPayoffSettings.ApplyChartColors(template, colorControls.ColorButtonSixth.SelectedColor, 163, 141);

            // Read through a helper in DisplaySettings but stored straight into
            // UnderlyingDividendsColor here.
            template.UnderlyingDividendsColor = colorControls.ColorButtonFourth.SelectedColor;
            // PointsColor has no picker of its own; it copies AtNowSeriesColor as the template
            // holds it at this point, after the helper calls above have run.
            template.PointsColor = template.AtNowSeriesColor;

            template.BepColor = btnBepColor.SelectedColor;
            template.StddevColor = btnStddevColor.SelectedColor;
            template.ProbabilityMapColor = colorControls.ColorButtonSeventh.SelectedColor;
            template.MontecarloColor = btnMontecarloColor.SelectedColor;
            template.UnderlyingExcursionColor = colorControls.ColorButtonFifth.SelectedColor;
            template.TheoreticalExcursionLineColor = btnTheoreticalExcursionColor.SelectedColor;

            return true;
        }

        #endregion

        /// <summary>
        /// Only the colorControls container is released explicitly; the base Control.Dispose
        /// disposes the child controls in its Controls collection, which include the table layout
        /// and everything added to it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && colorControls.components != null)
            {
                colorControls.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels go in column 1, spanning two columns, and pickers go in column 3, on rows 1 to
        /// 14. Row 12 pairs LabelEighth with btnTheoreticalExcursionColor. Every picker shares the
        /// same 12-pixel swatch rectangle and style. Layout is suspended while controls are added,
        /// then resumed on the table before the control itself.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffSettingsControl));
            this.colorControls.tableLayout = new beeUI.beeTableLayoutPanel();
            this.btnTheoreticalExcursionColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorControls.LabelFirst = new System.Windows.Forms.Label();
            this.colorControls.LabelSecond = new System.Windows.Forms.Label();
            this.colorControls.LabelThird = new System.Windows.Forms.Label();
            this.lblDividends = new System.Windows.Forms.Label();
            this.lblRowThree = new System.Windows.Forms.Label();
            this.colorControls.LabelFourth = new System.Windows.Forms.Label();
            this.colorControls.LabelFifth = new System.Windows.Forms.Label();
            this.colorControls.LabelSixth = new System.Windows.Forms.Label();
            this.lblStddev = new System.Windows.Forms.Label();
            this.colorControls.LabelSeventh = new System.Windows.Forms.Label();
            this.lblMontecarlo = new System.Windows.Forms.Label();
            this.lblUnderlyingExcursion = new System.Windows.Forms.Label();
            this.btnRowOneColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorControls.ColorButtonFirst = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorControls.ColorButtonSecond = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnRowFourColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorControls.ColorButtonThird = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorControls.ColorButtonFourth = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnBepColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnStddevColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnMontecarloColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorControls.ColorButtonFifth = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorControls.ColorButtonSixth = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorControls.ColorButtonSeventh = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblRowFive = new System.Windows.Forms.Label();
            this.colorControls.ColorButtonEighth = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorControls.LabelEighth = new System.Windows.Forms.Label();
            this.colorControls.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.colorControls.tableLayout, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 4, 10L, 925477693));
            this.colorControls.tableLayout.BackColor = ColorSettingsControl.ResolveSeriesColor(904, 936);
            this.colorControls.tableLayout.Controls.Add(this.btnTheoreticalExcursionColor, 3, 12);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.LabelFirst, 1, 1);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.LabelSecond, 1, 2);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.LabelThird, 1, 6);
            this.colorControls.tableLayout.Controls.Add(this.lblDividends, 1, 7);
            this.colorControls.tableLayout.Controls.Add(this.lblRowThree, 1, 3);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.LabelFourth, 1, 4);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.LabelFifth, 1, 13);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.LabelSixth, 1, 8);
            this.colorControls.tableLayout.Controls.Add(this.lblStddev, 1, 9);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.LabelSeventh, 1, 14);
            this.colorControls.tableLayout.Controls.Add(this.lblMontecarlo, 1, 10);
            this.colorControls.tableLayout.Controls.Add(this.lblUnderlyingExcursion, 1, 11);
            this.colorControls.tableLayout.Controls.Add(this.btnRowOneColor, 3, 1);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.ColorButtonFirst, 3, 2);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.ColorButtonSecond, 3, 3);
            this.colorControls.tableLayout.Controls.Add(this.btnRowFourColor, 3, 4);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.ColorButtonThird, 3, 6);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.ColorButtonFourth, 3, 7);
            this.colorControls.tableLayout.Controls.Add(this.btnBepColor, 3, 8);
            this.colorControls.tableLayout.Controls.Add(this.btnStddevColor, 3, 9);
            this.colorControls.tableLayout.Controls.Add(this.btnMontecarloColor, 3, 10);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.ColorButtonFifth, 3, 11);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.ColorButtonSixth, 3, 13);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.ColorButtonSeventh, 3, 14);
            this.colorControls.tableLayout.Controls.Add(this.lblRowFive, 1, 5);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.ColorButtonEighth, 3, 5);
            this.colorControls.tableLayout.Controls.Add(this.colorControls.LabelEighth, 1, 12);
            this.colorControls.tableLayout.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 3L, 925477692);
            // 
            // btnTheoreticalExcursionColor
            // 
            resources.ApplyResources(this.btnTheoreticalExcursionColor, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 8L, 925478416));
            this.btnTheoreticalExcursionColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTheoreticalExcursionColor.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 4L, 925477392));
            this.btnTheoreticalExcursionColor.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 7L, 925478416);
            this.btnTheoreticalExcursionColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnTheoreticalExcursionColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LabelFirst
            // 
            resources.ApplyResources(this.colorControls.LabelFirst, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200703, 5));
            this.colorControls.tableLayout.SetColumnSpan(this.colorControls.LabelFirst, 2);
            this.colorControls.LabelFirst.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200703, 5);
            // 
            // LabelSecond
            // 
            resources.ApplyResources(this.colorControls.LabelSecond, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 13L, 925477664));
            this.colorControls.tableLayout.SetColumnSpan(this.colorControls.LabelSecond, 2);
            this.colorControls.LabelSecond.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 7L, 925477670);
            // 
            // LabelThird
            // 
            resources.ApplyResources(this.colorControls.LabelThird, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(12, 2, 1851093180));
            this.colorControls.tableLayout.SetColumnSpan(this.colorControls.LabelThird, 2);
            this.colorControls.LabelThird.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(11, 5, 1851093179);
            // 
            // lblDividends
            // 
            resources.ApplyResources(this.lblDividends, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 8L, 925477694));
            this.colorControls.tableLayout.SetColumnSpan(this.lblDividends, 2);
            this.lblDividends.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 10L, 925477688);
            // 
            // lblRowThree
            // 
            resources.ApplyResources(this.lblRowThree, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(1, 1, 1851093179));
            this.colorControls.tableLayout.SetColumnSpan(this.lblRowThree, 2);
            this.lblRowThree.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(10, 8, 1851093170);
            // 
            // LabelFourth
            // 
            resources.ApplyResources(this.colorControls.LabelFourth, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200693, 3));
            this.colorControls.tableLayout.SetColumnSpan(this.colorControls.LabelFourth, 2);
            this.colorControls.LabelFourth.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200702, 8);
            // 
            // LabelFifth
            // 
            resources.ApplyResources(this.colorControls.LabelFifth, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200701, 3));
            this.colorControls.tableLayout.SetColumnSpan(this.colorControls.LabelFifth, 2);
            this.colorControls.LabelFifth.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200703, 1);
            // 
            // LabelSixth
            // 
            resources.ApplyResources(this.colorControls.LabelSixth, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 4L, 925477402));
            this.colorControls.tableLayout.SetColumnSpan(this.colorControls.LabelSixth, 2);
            this.colorControls.LabelSixth.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 3L, 925477405);
            // 
            // lblStddev
            // 
            resources.ApplyResources(this.lblStddev, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200830, 4));
            this.colorControls.tableLayout.SetColumnSpan(this.lblStddev, 2);
            this.lblStddev.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200826, 0);
            // 
            // LabelSeventh
            // 
            resources.ApplyResources(this.colorControls.LabelSeventh, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(8, 1, 1851093032));
            this.colorControls.tableLayout.SetColumnSpan(this.colorControls.LabelSeventh, 2);
            this.colorControls.LabelSeventh.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(7, 3, 1851093034);
            // 
            // lblMontecarlo
            // 
            resources.ApplyResources(this.lblMontecarlo, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 5L, 925477390));
            this.colorControls.tableLayout.SetColumnSpan(this.lblMontecarlo, 2);
            this.lblMontecarlo.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 9L, 925477377);
            // 
            // lblUnderlyingExcursion
            // 
            resources.ApplyResources(this.lblUnderlyingExcursion, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200827, 4));
            this.colorControls.tableLayout.SetColumnSpan(this.lblUnderlyingExcursion, 2);
            this.lblUnderlyingExcursion.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200824, 7);
            // 
            // btnRowOneColor
            // 
            resources.ApplyResources(this.btnRowOneColor, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(8, 6, 1851093032));
            this.btnRowOneColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRowOneColor.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(4, 6, 1851093045));
            this.btnRowOneColor.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(8, 1, 1851093039);
            this.btnRowOneColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnRowOneColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorButtonFirst
            // 
            resources.ApplyResources(this.colorControls.ColorButtonFirst, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200804, 0));
            this.colorControls.ColorButtonFirst.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorControls.ColorButtonFirst.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200809, 0));
            this.colorControls.ColorButtonFirst.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200804, 0);
            this.colorControls.ColorButtonFirst.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorControls.ColorButtonFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorButtonSecond
            // 
            resources.ApplyResources(this.colorControls.ColorButtonSecond, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 1L, 925477387));
            this.colorControls.ColorButtonSecond.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorControls.ColorButtonSecond.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 8L, 925477385));
            this.colorControls.ColorButtonSecond.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 14L, 925477378);
            this.colorControls.ColorButtonSecond.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorControls.ColorButtonSecond.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnRowFourColor
            // 
            resources.ApplyResources(this.btnRowFourColor, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(0, 6, 1851093048));
            this.btnRowFourColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRowFourColor.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(12, 3, 1851092992));
            this.btnRowFourColor.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(12, 3, 1851093053);
            this.btnRowFourColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnRowFourColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorButtonThird
            // 
            resources.ApplyResources(this.colorControls.ColorButtonThird, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854199829, 1));
            this.colorControls.ColorButtonThird.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorControls.ColorButtonThird.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854199825, 8));
            this.colorControls.ColorButtonThird.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854199830, 2);
            this.colorControls.ColorButtonThird.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorControls.ColorButtonThird.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorButtonFourth
            // 
            resources.ApplyResources(this.colorControls.ColorButtonFourth, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 1L, 925478449));
            this.colorControls.ColorButtonFourth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorControls.ColorButtonFourth.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 14L, 925477489));
            this.colorControls.ColorButtonFourth.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 3L, 925478449);
            this.colorControls.ColorButtonFourth.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorControls.ColorButtonFourth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnBepColor
            // 
            resources.ApplyResources(this.btnBepColor, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 8L, 925478405));
            this.btnBepColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBepColor.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(2, 5, 1851093003));
            this.btnBepColor.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 13L, 925478405);
            this.btnBepColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnBepColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnStddevColor
            // 
            resources.ApplyResources(this.btnStddevColor, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 2L, 925478434));
            this.btnStddevColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStddevColor.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854199820, 8));
            this.btnStddevColor.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 4L, 925478434);
            this.btnStddevColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnStddevColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnMontecarloColor
            // 
            resources.ApplyResources(this.btnMontecarloColor, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201783, 8));
            this.btnMontecarloColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMontecarloColor.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 8L, 925477479));
            this.btnMontecarloColor.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201783, 8);
            this.btnMontecarloColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnMontecarloColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorButtonFifth
            // 
            resources.ApplyResources(this.colorControls.ColorButtonFifth, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 15L, 925478452));
            this.colorControls.ColorButtonFifth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorControls.ColorButtonFifth.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(8, 2, 1851093019));
            this.colorControls.ColorButtonFifth.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 4L, 925478451);
            this.colorControls.ColorButtonFifth.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorControls.ColorButtonFifth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorButtonSixth
            // 
            resources.ApplyResources(this.colorControls.ColorButtonSixth, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 13L, 925478457));
            this.colorControls.ColorButtonSixth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorControls.ColorButtonSixth.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854199822, 1));
            this.colorControls.ColorButtonSixth.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 9L, 925478450);
            this.colorControls.ColorButtonSixth.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorControls.ColorButtonSixth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorButtonSeventh
            // 
            resources.ApplyResources(this.colorControls.ColorButtonSeventh, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 4, 7L, 925478441));
            this.colorControls.ColorButtonSeventh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorControls.ColorButtonSeventh.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 0L, 925477483));
            this.colorControls.ColorButtonSeventh.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 1L, 925478447);
            this.colorControls.ColorButtonSeventh.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorControls.ColorButtonSeventh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblRowFive
            // 
            resources.ApplyResources(this.lblRowFive, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 13L, 925478436));
            this.colorControls.tableLayout.SetColumnSpan(this.lblRowFive, 2);
            this.lblRowFive.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 8L, 925478438);
            // 
            // ColorButtonEighth
            // 
            resources.ApplyResources(this.colorControls.ColorButtonEighth, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 5L, 925478851));
            this.colorControls.ColorButtonEighth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorControls.ColorButtonEighth.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 1L, 925477458));
            this.colorControls.ColorButtonEighth.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 14L, 925478856);
            this.colorControls.ColorButtonEighth.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorControls.ColorButtonEighth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LabelEighth
            // 
            resources.ApplyResources(this.colorControls.LabelEighth, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 4, 7L, 925477759));
            this.colorControls.tableLayout.SetColumnSpan(this.colorControls.LabelEighth, 2);
            this.colorControls.LabelEighth.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 13L, 925477755);
            // 
            // PayoffSettingsControl
            // 
            resources.ApplyResources(this, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(6, 0, 1851094023));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.colorControls.tableLayout);
            this.DoubleBuffered = true;
            this.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(15, 2, 1851094138);
            this.colorControls.tableLayout.ResumeLayout(false);
            this.colorControls.tableLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        internal sealed partial class ChartState
        {
            /// <summary>
            /// Pairs a mouse event with two doubles inside a ThreadSafeObject wrapper, unlike the
            /// plain double and int cursor fields below.
            /// </summary>
            internal calneVo.ThreadSafeObject<System.Tuple<System.Windows.Forms.MouseEventArgs, double, double>> PendingMouseMove;
            internal double CursorX;
            internal bool IsDragging;
            internal double CursorY;
            /// <summary>
            /// System.Threading.Timer callbacks run on thread-pool threads, not the UI thread, so
            /// any callback that touches Chart, the labels or the strip lines must marshal back to
            /// the UI thread.
            /// </summary>
            internal System.Threading.Timer RefreshTimer;
            internal bool IsInitialized;
            internal beeUI.CrossHairHelper CrossHair;
            internal int MouseX;
            internal int MouseY;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine CursorStripLine;
            internal double LastPrice;
            internal System.Windows.Forms.DataVisualization.Charting.Series Series1;
            internal System.Windows.Forms.DataVisualization.Charting.Series Series2;
            internal System.Windows.Forms.DataVisualization.Charting.Series Series3;
            internal System.Windows.Forms.DataVisualization.Charting.Series Series4;
            internal System.Windows.Forms.DataVisualization.Charting.Series Series5;
            internal System.Windows.Forms.DataVisualization.Charting.Series Series6;
            internal System.Windows.Forms.DataVisualization.Charting.Series Series7;
            internal System.Windows.Forms.DataVisualization.Charting.Series Series8;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine HorizontalStripLine;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine VerticalStripLine;
            /// <summary>
            /// Arrays stay null until assigned, so code must check for null before indexing them.
            /// </summary>
            internal System.Windows.Forms.DataVisualization.Charting.StripLine[] UpperStripLines;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine[] LowerStripLines;
            internal beeUI.HorizontalValueMarker ValueMarker;
            internal System.Threading.Timer UpdateTimer;
            internal System.Threading.Timer HoverTimer;
            /// <summary>
            /// An AutoResetEvent resets itself after releasing one waiter, so each Set wakes at
            /// most one waiting thread.
            /// </summary>
            internal System.Threading.AutoResetEvent UpdateSignal;
            internal System.Threading.AutoResetEvent HoverSignal;
            internal double MinValue;
            /// <summary>
            /// A ThreadSafeBool wrapper, unlike the plain bool flags such as IsDragging and
            /// ShowLegend.
            /// </summary>
            internal calneVo.ThreadSafeBool IsUpdating;
            internal double MaxValue;
            internal bool ShowCrossHair;
            internal bool ShowLegend;
            internal System.Windows.Forms.ToolStripMenuItem FirstMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem SecondMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ThirdMenuItem;
            internal System.Windows.Forms.Panel ChartPanel;
            internal beeUI.beeTableLayoutPanel InfoLayout;
            internal System.Windows.Forms.Label FirstInfoLabel;
            internal System.Windows.Forms.Label SecondInfoLabel;
            internal System.Windows.Forms.Label ThirdInfoLabel;
            internal System.Windows.Forms.DataVisualization.Charting.Chart Chart;
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal System.Windows.Forms.ToolStripMenuItem FourthMenuItem;

            /// <summary>
            /// The empty constructor leaves every field null, zero or false until other code sets
            /// it.
            /// </summary>
            internal ChartState()
            {
            }
        }

        internal sealed class ColorPickerSet
        {
            /// <summary>
            /// Four pickers and a caption label, all null until assigned; the empty constructor
            /// sets none of them.
            /// </summary>
            internal DevComponents.DotNetBar.ColorPickerButton FirstPicker;
            internal DevComponents.DotNetBar.ColorPickerButton SecondPicker;
            internal DevComponents.DotNetBar.ColorPickerButton ThirdPicker;
            internal System.Windows.Forms.Label Caption;
            internal DevComponents.DotNetBar.ColorPickerButton FourthPicker;

            internal ColorPickerSet()
            {
            }
        }
    }
}
