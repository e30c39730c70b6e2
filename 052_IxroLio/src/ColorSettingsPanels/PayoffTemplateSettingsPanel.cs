/*
 * A WinForms panel with five color-picker buttons, each paired with a label in a table layout.
 * DisplaySettings copies colors from a payoff chart template into the buttons, and ApplySettings
 * writes the chosen colors back. Three colors pass through helper methods with fixed numeric and
 * character arguments. The other two map directly to template properties.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio.Portfolio;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using galdaLio;
using galdaLio.Strategies;

namespace ColorSettingsPanels
{
    internal sealed class PayoffTemplateSettingsPanel : UserControl, IPortfolioViewSettings
    {
        #region Variables

        private IContainer components = null;

        private beeUI.beeTableLayoutPanel tableLayout;

        private Label label1, label2, label3, label4, label6;

        private ColorPickerButton _BtnTheoryColorBackground,
            _BtnTheoryColorPortfolioLine, _BtnTheoryPortfolioAreas,
            _BtnGreeksRhoColor, _BtnGreeksNegativeNumbersColor;
        #endregion

        #region Constructor

        public PayoffTemplateSettingsPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Interface Implementation

        /// <summary>
        /// Returns without changes when the context or template is null, so the buttons keep
        /// whatever colors they showed before.
        /// </summary>
        public void DisplaySettings(StrategyContext strategeyContext, PayoffChartTemplate template, PortfolioViewHistoryDataSettings viewSettings)
        {
            // Validar
            if (strategeyContext == null || template == null) return;

            _BtnTheoryColorBackground.SelectedColor = ctlChartsCompound.GetTemplateColor(template, 289, 'ļ');
            _BtnTheoryColorPortfolioLine.SelectedColor = ctlChartsCompound.GetTemplateColor(template, 837, '͛');
            _BtnTheoryPortfolioAreas.SelectedColor = ctlPayoffTemplateGammaExposure.GetTemplateColor(template, 924, 954);

            _BtnGreeksRhoColor.SelectedColor = template.GreeksRhoColor;
            _BtnGreeksNegativeNumbersColor.SelectedColor = template.GreeksNegativeNumbersColor;
        }

        /// <summary>
        /// Returns false without touching the template if either the context or the template is
        /// null; a null context is also logged. Returns true once every color is written.
        /// </summary>
        public bool ApplySettings(StrategyContext strategeyContext, PayoffChartTemplate template, PortfolioViewHistoryDataSettings viewSettings)
        {
            // Validar
            if (strategeyContext == null)
            {
                ResourceLookup.WriteLog(ctlCombinedPayoff_it.GetLogger(400, 388), "MESSAGE_TEXT", 477, 394);
                return false;
            }
            if (template == null)
                return false;

            ctlPortfolioHistoryDataColors.SetTemplateColor(template, _BtnTheoryColorBackground.SelectedColor, 'ħ', 379);
            ListControlHelper.SetTemplateColor(template, _BtnTheoryColorPortfolioLine.SelectedColor, 419, 'Ɨ');
            PayoffSettingsControl.SetChartColors(template, _BtnTheoryPortfolioAreas.SelectedColor, 264, 272);

            template.GreeksRhoColor = _BtnGreeksRhoColor.SelectedColor;
            template.GreeksNegativeNumbersColor = _BtnGreeksNegativeNumbersColor.SelectedColor;

            // A freshly constructed template supplies the default gamma color, so each apply
            // overwrites any gamma color the template held.
            PayoffChartTemplate defaultTemplate = new PayoffChartTemplate();
            template.GreeksGammaColor = defaultTemplate.GreeksGammaColor;

            return true;
        }

        #endregion

        #region Control Methods

        protected override void Dispose(bool disposing)
        {
            // The designer container may be null if no components were registered, hence the
            // check.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels span columns 1–2 and buttons sit in column 3. Both 8px edge columns and the top
        /// 8px row act as margins, and the last percent row takes the leftover height.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PayoffTemplateSettingsPanel));
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label6 = new Label();
            this._BtnTheoryColorBackground = new ColorPickerButton();
            this._BtnTheoryColorPortfolioLine = new ColorPickerButton();
            this._BtnTheoryPortfolioAreas = new ColorPickerButton();
            this._BtnGreeksRhoColor = new ColorPickerButton();
            this._BtnGreeksNegativeNumbersColor = new ColorPickerButton();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.BackColor = Color.Transparent;
            this.tableLayout.ColumnCount = 6;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            this.tableLayout.Controls.Add(this.label1, 1, 1);
            this.tableLayout.Controls.Add(this.label2, 1, 2);
            this.tableLayout.Controls.Add(this.label3, 1, 3);
            this.tableLayout.Controls.Add(this.label4, 1, 4);
            this.tableLayout.Controls.Add(this.label6, 1, 5);
            this.tableLayout.Controls.Add(this._BtnTheoryColorBackground, 3, 1);
            this.tableLayout.Controls.Add(this._BtnTheoryColorPortfolioLine, 3, 2);
            this.tableLayout.Controls.Add(this._BtnTheoryPortfolioAreas, 3, 3);
            this.tableLayout.Controls.Add(this._BtnGreeksRhoColor, 3, 4);
            this.tableLayout.Controls.Add(this._BtnGreeksNegativeNumbersColor, 3, 5);
            this.tableLayout.Dock = DockStyle.Fill;
            this.tableLayout.Location = new Point(0, 0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 7;
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayout.Size = new Size(374, 280);
            this.tableLayout.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayout.SetColumnSpan(this.label1, 2);
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(11, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(173, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "LABEL_TEXT_1";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.tableLayout.SetColumnSpan(this.label2, 2);
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(11, 34);
            this.label2.Name = "label2";
            this.label2.Size = new Size(173, 26);
            this.label2.TabIndex = 2;
            this.label2.Text = "LABEL_TEXT_2";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.tableLayout.SetColumnSpan(this.label3, 2);
            this.label3.Dock = DockStyle.Fill;
            this.label3.Location = new Point(11, 60);
            this.label3.Name = "label3";
            this.label3.Size = new Size(173, 26);
            this.label3.TabIndex = 3;
            this.label3.Text = "LABEL_TEXT_3";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.tableLayout.SetColumnSpan(this.label4, 2);
            this.label4.Dock = DockStyle.Fill;
            this.label4.Location = new Point(11, 86);
            this.label4.Name = "label4";
            this.label4.Size = new Size(173, 26);
            this.label4.TabIndex = 4;
            this.label4.Text = "LABEL_TEXT_4";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.tableLayout.SetColumnSpan(this.label6, 2);
            this.label6.Dock = DockStyle.Fill;
            this.label6.Location = new Point(11, 112);
            this.label6.Name = "label6";
            this.label6.Size = new Size(173, 26);
            this.label6.TabIndex = 51;
            this.label6.Text = "LABEL_TEXT_5";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _BtnTheoryColorBackground
            // 
            this._BtnTheoryColorBackground.AccessibleRole = AccessibleRole.PushButton;
            this._BtnTheoryColorBackground.Dock = DockStyle.Fill;
            this._BtnTheoryColorBackground.Image = (Image)resources.GetObject("_BtnTheoryColorBackground.Image");
            this._BtnTheoryColorBackground.Location = new Point(190, 11);
            this._BtnTheoryColorBackground.Name = "_BtnTheoryColorBackground";
            this._BtnTheoryColorBackground.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this._BtnTheoryColorBackground.Size = new Size(44, 20);
            this._BtnTheoryColorBackground.Style = eDotNetBarStyle.StyleManagerControlled;
            this._BtnTheoryColorBackground.TabIndex = 10;
            // 
            // _BtnTheoryColorPortfolioLine
            // 
            this._BtnTheoryColorPortfolioLine.AccessibleRole = AccessibleRole.PushButton;
            this._BtnTheoryColorPortfolioLine.Dock = DockStyle.Fill;
            this._BtnTheoryColorPortfolioLine.Image = (Image)resources.GetObject("_BtnTheoryColorPortfolioLine.Image");
            this._BtnTheoryColorPortfolioLine.Location = new Point(190, 37);
            this._BtnTheoryColorPortfolioLine.Name = "_BtnTheoryColorPortfolioLine";
            this._BtnTheoryColorPortfolioLine.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this._BtnTheoryColorPortfolioLine.Size = new Size(44, 20);
            this._BtnTheoryColorPortfolioLine.Style = eDotNetBarStyle.StyleManagerControlled;
            this._BtnTheoryColorPortfolioLine.TabIndex = 20;
            // 
            // _BtnTheoryPortfolioAreas
            // 
            this._BtnTheoryPortfolioAreas.AccessibleRole = AccessibleRole.PushButton;
            this._BtnTheoryPortfolioAreas.Dock = DockStyle.Fill;
            this._BtnTheoryPortfolioAreas.Image = (Image)resources.GetObject("_BtnTheoryPortfolioAreas.Image");
            this._BtnTheoryPortfolioAreas.Location = new Point(190, 63);
            this._BtnTheoryPortfolioAreas.Name = "_BtnTheoryPortfolioAreas";
            this._BtnTheoryPortfolioAreas.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this._BtnTheoryPortfolioAreas.Size = new Size(44, 20);
            this._BtnTheoryPortfolioAreas.Style = eDotNetBarStyle.StyleManagerControlled;
            this._BtnTheoryPortfolioAreas.TabIndex = 30;
            // 
            // _BtnGreeksRhoColor
            // 
            this._BtnGreeksRhoColor.AccessibleRole = AccessibleRole.PushButton;
            this._BtnGreeksRhoColor.Dock = DockStyle.Fill;
            this._BtnGreeksRhoColor.Image = (Image)resources.GetObject("_BtnGreeksRhoColor.Image");
            this._BtnGreeksRhoColor.Location = new Point(190, 89);
            this._BtnGreeksRhoColor.Name = "_BtnGreeksRhoColor";
            this._BtnGreeksRhoColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this._BtnGreeksRhoColor.Size = new Size(44, 20);
            this._BtnGreeksRhoColor.Style = eDotNetBarStyle.StyleManagerControlled;
            this._BtnGreeksRhoColor.TabIndex = 40;
            // 
            // _BtnGreeksNegativeNumbersColor
            // 
            this._BtnGreeksNegativeNumbersColor.AccessibleRole = AccessibleRole.PushButton;
            this._BtnGreeksNegativeNumbersColor.Dock = DockStyle.Fill;
            this._BtnGreeksNegativeNumbersColor.Image = (Image)resources.GetObject("_BtnGreeksNegativeNumbersColor.Image");
            this._BtnGreeksNegativeNumbersColor.Location = new Point(190, 115);
            this._BtnGreeksNegativeNumbersColor.Name = "_BtnGreeksNegativeNumbersColor";
            this._BtnGreeksNegativeNumbersColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this._BtnGreeksNegativeNumbersColor.Size = new Size(44, 20);
            this._BtnGreeksNegativeNumbersColor.Style = eDotNetBarStyle.StyleManagerControlled;
            this._BtnGreeksNegativeNumbersColor.TabIndex = 50;
            // 
            // PayoffTemplateSettingsPanel
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayout);
            this.DoubleBuffered = true;
            this.Font = new Font("FONT_FAMILY", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Name = "PayoffTemplateSettingsPanel";
            this.Size = new Size(374, 280);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
