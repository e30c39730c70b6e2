/*
 * Shows an options calculator panel: eight input controls laid out by InitializeComponent feed
 * Calculate, which runs on every value change, on each timer tick and once from the constructor.
 * Calculate copies the controls into a VolatilityInputs snapshot and compares it with the previous
 * snapshot in currentInputs through MatchesInputs. Only a snapshot that differs is stored and
 * handed to REAL_Calculate. REAL_Calculate picks an OptionCalc subclass from the two combo box
 * indexes, loads the snapshot into it, calls DpdChartControl.ComputeVolatility, writes the result
 * into textBox1 and then disposes the instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Analysis;
using elbeRen;
using beeUI;

using IxroLio.Tools.Forms;
using IxroLio.Tools.Resources;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using DevComponents.Editors.DateTimeAdv;
using Nevron.Chart;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Tools
{
    public partial class ctlVolatilityCalculator : UserControl
    {
        #region Properties

        /// <summary>
        /// Last snapshot that was priced. It is null before the first Calculate and again after
        /// Dispose, and REAL_Calculate does nothing while it is null.
        /// </summary>
        private VolatilityInputs currentInputs;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Despite its name this is a Label. REAL_Calculate writes the formatted result into it.
        /// </summary>
        private System.Windows.Forms.Label textBox1;
        private beeUI.beeDoubleInput doubleInput1;
        private beeUI.beeDoubleInput doubleInput2;
        private beeUI.beeDoubleInput doubleInput3;
        private beeUI.beeDoubleInput doubleInput4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxType;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxStyle;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput5;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput8;
        private System.Windows.Forms.Timer timer1;

        #endregion

        public ctlVolatilityCalculator()
        {
            InitializeComponent();

            // These assignments and the SelectedIndex assignments below can raise the change
            // handlers, which call Calculate. If they do, the explicit Calculate at the end finds
            // matching inputs and returns early.
            dateTimeInput5.Value = DpdCalculator.GetNextExpiryDate(LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(763, 657), default(elbeRen.Expiries.ExpiryMode), 703, '˖');
            dateTimeInput8.Value = LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(83, 57);

            // Index 0 is the first of the two items, so REAL_Calculate takes the exerciseStyle ==
            // 0 branch. Index 5 is the sixth of the eight pricing items and maps to case 5.
            comboBoxType.SelectedIndex = 0;
            comboBoxStyle.SelectedIndex = 5;

            Calculate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                components = null;
                // Clearing the snapshot makes any later REAL_Calculate call return at its null
                // check.
                currentInputs = null;
            }
            base.Dispose(disposing);
        }

        private void doubleInput_ValueChanged(object sender, EventArgs e)
        {
            Calculate();
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {

            Calculate();
        }

        private void dateTimeInput5_ValueChanged(object sender, EventArgs e)
        {
            Calculate();
        }

        private void dateTimeInput8_ValueChanged(object sender, EventArgs e)
        {
            Calculate();
        }


        private void comboBoxStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            Calculate();
        }

        /// <summary>
        /// The timer fires every 250 ms. Repeated ticks with unchanged controls stop at the
        /// MatchesInputs check in Calculate, so no pricing object is built.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {


            Calculate();
        }

        #region Calculate

        /// <summary>
        /// Builds a fresh snapshot on every call. REAL_Calculate runs only when no snapshot exists
        /// yet or the new one differs from it, so callers can invoke this as often as they like.
        /// </summary>
        protected  void Calculate()
        {
            DateTime now = LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(178, 216);

            VolatilityInputs inputs = new VolatilityInputs()
                {
                    exerciseStyle = comboBoxType.SelectedIndex,
                    pricingMethod = comboBoxStyle.SelectedIndex,
                    rate = doubleInput1.Value,
                    strike = doubleInput2.Value,
                };

            // The valuation date from dateTimeInput5 goes through ႥႠ and then OffsetDate, and one
            // second is taken off the result.
            DateTime date = dateTimeInput5.Value;
            date = ctlOptionEvaluator.ႥႠ(ref date, 262, 'ċ');
            date = IxroLio.Tools.Resources.ctlMarketStrategy.OffsetDate(ref date, 1d, 782, 836);
            inputs.valuationDate = date.AddSeconds(-1d);

            date = dateTimeInput8.Value;
            date = ctlOptionEvaluator.ႥႠ(ref date, 671, 'ʒ');
            // The expiry combines the date from dateTimeInput8 with the time of day of now.
            // Because of this, MatchesInputs tolerates small expiry differences instead of
            // requiring exact equality.
            TimeSpan timeOfDay = now.TimeOfDay;
            inputs.expiry = date.AddSeconds(DpdCalculator.GetTotalHours(ref timeOfDay, 942, 944));

            inputs.spot = doubleInput3.Value;
            inputs.volatility = doubleInput4.Value;

            // On a match, the stored snapshot is kept rather than replaced. Later comparisons are
            // therefore always made against the inputs that were last priced.
            if (currentInputs != null && inputs.MatchesInputs(currentInputs))
                return;

            currentInputs = inputs;

            REAL_Calculate();

        }


        /// <summary>
        /// Runs the pricing for currentInputs. Any exerciseStyle other than 0 takes the second
        /// switch. A pricingMethod outside 0 to 7 returns through a default case and leaves
        /// textBox1 unchanged.
        /// </summary>
        protected virtual void REAL_Calculate()
        {
            if (currentInputs == null)
                return;

            OptionCalc item = null;

            if (currentInputs.exerciseStyle == 0)
            {
                switch (currentInputs.pricingMethod)
                {
                    case 0:
                        item = new elbeRen.OptionCalcBAWCall();
                        break;
                    case 1:
                        item = new elbeRen.OptionCalcBinomialAmericanCall();
                        break;
                    case 2:
                        item = new elbeRen.OptionCalcFutureBinomialCall();
                        break;
                    case 3:
                        item = new elbeRen.OptionCalcFiniteDiffAmericanCall();
                        break;
                    case 4:
                        item = new elbeRen.OptionCalcBinomialEuropeanCall();
                        break;
                    case 5:
                        item = new elbeRen.OptionCalcBlackScholesCall();
                        break;
                    case 6:
                        item = new elbeRen.OptionCalcFutureBlackScholesCall();
                        break;
                    case 7:
                        item = new elbeRen.OptionCalcFiniteDiffEuropeanCall();
                        break;
                    default:
                        return;
                }
            }
            else
            {
                switch (currentInputs.pricingMethod)
                {
                    case 0:
                        item = new elbeRen.OptionCalcBAWPut();
                        break;
                    case 1:
                        item = new elbeRen.OptionCalcBinomialAmericanPut();
                        break;
                    case 2:
                        item = new elbeRen.OptionCalcFutureBinomialPut();
                        break;
                    case 3:
                        item = new elbeRen.OptionCalcFiniteDiffAmericanPut();
                        break;
                    case 4:
                        item = new elbeRen.OptionCalcBinomialEuropeanPut();
                        break;
                    case 5:
                        item = new elbeRen.OptionCalcBlackScholesPut();
                        break;
                    case 6:
                        item = new elbeRen.OptionCalcFutureBlackScholesPut();
                        break;
                    case 7:
                        item = new elbeRen.OptionCalcFiniteDiffEuropeanPut();
                        break;
                    default:
                        return;
                }
            }


            if (!(item is OptionCalc))
                return;

            OptionCalc _item = item;

            // The option inputs are set between two SetCalcEnabled calls, first with false and
            // then with true. ComputeVolatility is called only after the second one.
            LongShortPremiumIntelligence.PIEntry.SetCalcEnabled<OptionCalc>(_item, false, 411, 'Ǡ');
            // The snapshot fields are applied in this order: rate, strike, valuationDate, expiry,
            // spot. Strike and spot are both passed through
            // ProbabilityMapCalculator.SetOptionParameters.
            SkewCalculator.SetOptionInputs<OptionCalc>(_item, currentInputs.rate, 149, '½');
            ProbabilityMapCalculator.SetOptionParameters<OptionCalc>(_item, currentInputs.strike, 427, 'ǭ');
            DpdChartControl.SetExpiryDate<OptionCalc>(_item, currentInputs.valuationDate, 235, 'ý');
            LongShortPremiumIntelligence.CtlPremiumIntelligence.SetAnalysisDate<OptionCalc>(_item, currentInputs.expiry, 684, '˜');
            ProbabilityMapCalculator.SetOptionParameters<OptionCalc>(_item, currentInputs.spot, 45, 'j');
            LongShortPremiumIntelligence.PIEntry.SetCalcEnabled<OptionCalc>(_item, true, 42, 'Q');

            double vola = DpdChartControl.ComputeVolatility<OptionCalc>(_item, currentInputs.volatility, false, -1, double.NaN, double.NaN, double.NaN, 58, 'S');

            // The invariant culture keeps the decimal point independent of the user's locale. For
            // example, 23.45678 is shown as "23.457%".
            textBox1.Text = vola.ToString("F3", System.Globalization.CultureInfo.InvariantCulture)+ "%";

            // A new pricing object is created and disposed on every run, so none is kept between
            // calculations.
            _item.Dispose();
            _item = null;

        }

        #endregion

        #region Designer

        /// <summary>
        /// Lays out a two-column table of 12 rows: eleven rows of 26 pixels and a last row that
        /// fills the remaining space. Labels sit in column 0 and inputs in column 1 for rows 0 to
        /// 7, row 8 stays empty, and label9 and textBox1 span both columns in rows 9 and 10. Every
        /// input's change event is wired to a handler that calls Calculate, and timer1 is enabled
        /// here with a 250 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.doubleInput1 = new beeUI.beeDoubleInput();
            this.comboBoxType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboBoxStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.doubleInput2 = new beeUI.beeDoubleInput();
            this.dateTimeInput5 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.dateTimeInput8 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.doubleInput3 = new beeUI.beeDoubleInput();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.doubleInput4 = new beeUI.beeDoubleInput();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput4)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.doubleInput1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxStyle, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.doubleInput2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.dateTimeInput5, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.dateTimeInput8, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.doubleInput3, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.doubleInput4, 1, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(5, null, 235147778);
            this.tableLayoutPanel1.RowCount = 12;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(330, 300);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = ProbabilityMapCalculator.DecodeString(438895381, null, 3, null);
            this.label1.Size = new System.Drawing.Size(159, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(LongShortPremiumIntelligence.CtlPremiumIntelligence.SymbolContext), 0, 518044602);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 26);
            this.label2.Name = LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(1, null, 235148336);
            this.label2.Size = new System.Drawing.Size(159, 26);
            this.label2.TabIndex = 1;
            this.label2.Text = LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(8, null, 235150387);
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 52);
            this.label3.Name = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(LongShortPremiumIntelligence.CtlPremiumIntelligence.PIEntryFilter), 6, 518045206);
            this.label3.Size = new System.Drawing.Size(159, 26);
            this.label3.TabIndex = 2;
            this.label3.Text = ctlMontecarlo.GetCachedString(2, 9, 300328358);
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 78);
            this.label4.Name = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.AnalysisExportControl.ExportFormatResources), 8, 518045243);
            this.label4.Size = new System.Drawing.Size(159, 26);
            this.label4.TabIndex = 3;
            this.label4.Text = LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(4, 5, 2000925244);
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(3, 104);
            this.label5.Name = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluatorChart2D), 0, 518045192);
            this.label5.Size = new System.Drawing.Size(159, 26);
            this.label5.TabIndex = 4;
            this.label5.Text = LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(8, null, 235150369);
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(3, 130);
            this.label6.Name = LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(17, 8, 2000926383);
            this.label6.Size = new System.Drawing.Size(159, 26);
            this.label6.TabIndex = 5;
            this.label6.Text = ctlMontecarlo.GetCachedString(0, 28, 300328339);
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(3, 156);
            this.label7.Name = LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(6, 3, 2000925230);
            this.label7.Size = new System.Drawing.Size(159, 26);
            this.label7.TabIndex = 6;
            this.label7.Text = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Resources.ResourceStrings), 8, 518044551);
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // doubleInput1
            // 
            this.doubleInput1.AutoSetIncrement = false;
            this.doubleInput1.BackgroundStyle.Class = ProbabilityMapCalculator.DecodeString(438894729, null, 0, null);
            this.doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput1.DisplayFormat = ctlMontecarlo.GetCachedString(4, 17, 300327687);
            this.doubleInput1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleInput1.Increment = 1D;
            this.doubleInput1.Location = new System.Drawing.Point(168, 3);
            this.doubleInput1.MinValue = 0D;
            this.doubleInput1.Name = ctlMontecarlo.GetCachedString(7, 9, 300328324);
            this.doubleInput1.ShowUpDown = true;
            this.doubleInput1.Size = new System.Drawing.Size(159, 22);
            this.doubleInput1.TabIndex = 7;
            this.doubleInput1.Value = 1D;
            this.doubleInput1.ValueChanged += new System.EventHandler(this.doubleInput_ValueChanged);
            // 
            // comboBoxType
            // 
            this.comboBoxType.DisplayMember = PremiumIntelligenceUi.SymbolGridControl.DecodeString(151281988, 5, 5);
            this.comboBoxType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.ItemHeight = 17;
            this.comboBoxType.Items.AddRange(new object[] {
            PremiumIntelligenceUi.SymbolGridControl.DecodeString(151283620, 4, 4),
            PremiumIntelligenceUi.SymbolGridControl.DecodeString(151283622, 1, 6)});
            this.comboBoxType.Location = new System.Drawing.Point(168, 29);
            this.comboBoxType.Name = LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(6, null, 235147981);
            this.comboBoxType.Size = new System.Drawing.Size(159, 23);
            this.comboBoxType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxType.TabIndex = 8;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // comboBoxStyle
            // 
            this.comboBoxStyle.DisplayMember = PremiumIntelligenceUi.SymbolGridControl.DecodeString(151281993, 8, 5);
            this.comboBoxStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStyle.FormattingEnabled = true;
            this.comboBoxStyle.ItemHeight = 17;
            this.comboBoxStyle.Items.AddRange(new object[] {
            LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(1, null, 235150358),
            LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(0, null, 235150349),
            LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(8, null, 235150451),
            LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(5, null, 235150421),
            LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(0, null, 235150409),
            LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(2, null, 235150517),
            LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(6, null, 235150507),
            LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(0, null, 235150474)});
            this.comboBoxStyle.Location = new System.Drawing.Point(168, 55);
            this.comboBoxStyle.Name = PremiumIntelligenceUi.SymbolGridControl.DecodeString(151283626, 7, 10);
            this.comboBoxStyle.Size = new System.Drawing.Size(159, 23);
            this.comboBoxStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxStyle.TabIndex = 9;
            this.comboBoxStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxStyle_SelectedIndexChanged);
            // 
            // doubleInput2
            // 
            this.doubleInput2.AutoSetIncrement = false;
            this.doubleInput2.BackgroundStyle.Class = ProbabilityMapCalculator.DecodeString(438894731, null, 2, null);
            this.doubleInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput2.DisplayFormat = ctlMontecarlo.GetCachedString(0, 4, 300327683);
            this.doubleInput2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleInput2.Increment = 1D;
            this.doubleInput2.Location = new System.Drawing.Point(168, 81);
            this.doubleInput2.MinValue = 0D;
            this.doubleInput2.Name = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Forms.frmAnalysisChartSettings.Ⴗ), 4, 518044570);
            this.doubleInput2.ShowUpDown = true;
            this.doubleInput2.Size = new System.Drawing.Size(159, 22);
            this.doubleInput2.TabIndex = 10;
            this.doubleInput2.Value = 1D;
            this.doubleInput2.ValueChanged += new System.EventHandler(this.doubleInput_ValueChanged);
            // 
            // dateTimeInput5
            // 
            this.dateTimeInput5.BackgroundStyle.Class = ProbabilityMapCalculator.DecodeString(438894734, null, 7, null);
            this.dateTimeInput5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput5.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInput5.ButtonDropDown.Visible = true;
            this.dateTimeInput5.CustomFormat = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluatorChart3D.DelegateCache), 2, 518045362);
            this.dateTimeInput5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimeInput5.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dateTimeInput5.IsPopupCalendarOpen = false;
            this.dateTimeInput5.Location = new System.Drawing.Point(168, 107);
            this.dateTimeInput5.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput5.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dateTimeInput5.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput5.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeInput5.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput5.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput5.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput5.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeInput5.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput5.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput5.MonthCalendar.DisplayMonth = new System.DateTime(2018, 3, 1, 0, 0, 0, 0);
            this.dateTimeInput5.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput5.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput5.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput5.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput5.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput5.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput5.Name = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlMontecarlo), 0, 518044641);
            this.dateTimeInput5.Size = new System.Drawing.Size(159, 22);
            this.dateTimeInput5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeInput5.TabIndex = 11;
            this.dateTimeInput5.ValueChanged += new System.EventHandler(this.dateTimeInput5_ValueChanged);
            // 
            // dateTimeInput8
            // 
            this.dateTimeInput8.BackgroundStyle.Class = ProbabilityMapCalculator.DecodeString(438894729, null, 0, null);
            this.dateTimeInput8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput8.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInput8.ButtonDropDown.Visible = true;
            this.dateTimeInput8.CustomFormat = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluatorStandAlone), 3, 518045363);
            this.dateTimeInput8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimeInput8.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dateTimeInput8.IsPopupCalendarOpen = false;
            this.dateTimeInput8.Location = new System.Drawing.Point(168, 133);
            this.dateTimeInput8.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput8.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dateTimeInput8.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput8.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeInput8.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput8.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput8.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput8.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeInput8.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput8.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput8.MonthCalendar.DisplayMonth = new System.DateTime(2018, 3, 1, 0, 0, 0, 0);
            this.dateTimeInput8.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput8.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput8.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput8.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput8.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput8.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput8.Name = LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(31, 7, 2000926240);
            this.dateTimeInput8.Size = new System.Drawing.Size(159, 22);
            this.dateTimeInput8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeInput8.TabIndex = 12;
            this.dateTimeInput8.ValueChanged += new System.EventHandler(this.dateTimeInput8_ValueChanged);
            // 
            // doubleInput3
            // 
            this.doubleInput3.AutoSetIncrement = false;
            this.doubleInput3.BackgroundStyle.Class = ProbabilityMapCalculator.DecodeString(438894735, null, 6, null);
            this.doubleInput3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleInput3.Increment = 1D;
            this.doubleInput3.Location = new System.Drawing.Point(168, 159);
            this.doubleInput3.Name = ctlMontecarlo.GetCachedString(5, 25, 300328329);
            this.doubleInput3.ShowUpDown = true;
            this.doubleInput3.Size = new System.Drawing.Size(159, 22);
            this.doubleInput3.TabIndex = 13;
            this.doubleInput3.Value = 1D;
            this.doubleInput3.ValueChanged += new System.EventHandler(this.doubleInput_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label9, 2);
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font(PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282027, 3, 14), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(3, 234);
            this.label9.Name = ProbabilityMapCalculator.DecodeString(438896260, null, 6, null);
            this.label9.Size = new System.Drawing.Size(324, 26);
            this.label9.TabIndex = 14;
            this.label9.Text = LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(3, null, 235150560);
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox1
            // 
            this.textBox1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.textBox1, 2);
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Font = new System.Drawing.Font(PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282024, 0, 10), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(3, 260);
            this.textBox1.Name = ctlMontecarlo.GetCachedString(2, 2, 300328273);
            this.textBox1.Size = new System.Drawing.Size(324, 26);
            this.textBox1.TabIndex = 15;
            this.textBox1.Text = ctlMontecarlo.GetCachedString(8, 23, 300328321);
            this.textBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Location = new System.Drawing.Point(3, 182);
            this.label8.Name = PremiumIntelligenceUi.SymbolGridControl.DecodeString(151283634, 0, 10);
            this.label8.Size = new System.Drawing.Size(159, 26);
            this.label8.TabIndex = 16;
            this.label8.Text = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlMontecarlo), 7, 518044643);
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // doubleInput4
            // 
            this.doubleInput4.AutoSetIncrement = false;
            this.doubleInput4.BackgroundStyle.Class = ProbabilityMapCalculator.DecodeString(438894732, null, 5, null);
            this.doubleInput4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput4.DisplayFormat = ctlMontecarlo.GetCachedString(7, 16, 300327684);
            this.doubleInput4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleInput4.Increment = 1D;
            this.doubleInput4.Location = new System.Drawing.Point(168, 185);
            this.doubleInput4.MinValue = 0D;
            this.doubleInput4.Name = ProbabilityMapCalculator.DecodeString(438895288, null, 2, null);
            this.doubleInput4.ShowUpDown = true;
            this.doubleInput4.Size = new System.Drawing.Size(159, 22);
            this.doubleInput4.TabIndex = 17;
            this.doubleInput4.Value = 1D;
            this.doubleInput4.ValueChanged += new System.EventHandler(this.doubleInput_ValueChanged);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = ctlMontecarlo.GetCachedString(4, 27, 300327455);
            this.panelEx1.Size = new System.Drawing.Size(330, 300);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 18;
            // 
            // ctlVolatilityCalculator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282029, 5, 6), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = ctlMontecarlo.GetCachedString(8, 8, 300328059);
            this.Size = new System.Drawing.Size(330, 300);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput4)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Plain snapshot of the control values that Calculate takes. Calculate uses it to tell
        /// whether a new calculation is needed.
        /// </summary>
        internal sealed class VolatilityInputs
        {
            public DateTime expiry;
            public DateTime valuationDate;
            public int pricingMethod;
            public int exerciseStyle;
            public double spot;
            public double strike;
            public double volatility;
            public double rate;

            /// <summary>
            /// Returns true only when every field is close enough to other's. Style and method must
            /// be equal, and null always gives false.
            /// </summary>
            public bool MatchesInputs(VolatilityInputs other)
            {
                if (other == null)
                    return false;

                if (exerciseStyle != other.exerciseStyle)
                    return false;

                if (pricingMethod != other.pricingMethod)
                    return false;

                // Rate and strike go through ApplyMathFunction on their difference and must not
                // exceed double.Epsilon.
                if (PremiumIntelligenceUi.PayoffChartPanel.ApplyMathFunction(rate - other.rate, 574, 597) > double.Epsilon)
                    return false;

                if (PremiumIntelligenceUi.PayoffChartPanel.ApplyMathFunction(strike - other.strike, 243, 152) > double.Epsilon)
                    return false;

                // Valuation dates are compared in hours with a 12-hour limit. Expiries use
                // GetDurationInUnit with a limit of 15.
                TimeSpan difference = IxroLio.Tools.Forms.frmOptionEvaluator.GetTimeDifference(valuationDate, other.valuationDate, 'ɬ', 'ȉ');
                if (PremiumIntelligenceUi.PayoffChartPanel.ApplyMathFunction(DpdCalculator.GetTotalHours(ref difference, 98, 127), 756, 671) > 12d)
                    return false;

                difference = IxroLio.Tools.Forms.frmOptionEvaluator.GetTimeDifference(expiry, other.expiry, '˚', 'ʿ');
                if (PremiumIntelligenceUi.PayoffChartPanel.ApplyMathFunction(ctlMarketStrategy.GetDurationInUnit(ref difference, 'Ƞ', 'ȼ'), 356, 271) > 15d)
                    return false;

                // Spot and volatility must be effectively equal. For example, 100 against 100.0001
                // gives a difference of 0.0001, which is above double.Epsilon, so Calculate prices
                // again.
                if (Math.Abs(spot - other.spot) > double.Epsilon)
                    return false;

                if (Math.Abs(volatility - other.volatility) > double.Epsilon)
                    return false;

                return true;
            }
        }
    }
}
