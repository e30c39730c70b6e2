/*
 * Builds a user control that edits the colors and transparency values held in a
 * PortfolioViewGreeksSettings object, laid out as a table of labels, color pickers and integer
 * inputs. The constructor creates the controls, copies the settings into them through
 * LoadSettings, and only then attaches the transparency change handlers. SaveToSettings copies the
 * control values back in the same row order. Both directions do nothing once the settings
 * reference is null, and Dispose makes it null. The class also has a static constructor, a set of
 * static wrappers that each forward to a single property or library call, and a nested holder
 * class, ControlSet, that only declares fields.
 */
using System;
using System.IO;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class GreeksSettingsPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The settings object this panel reads from and writes to. The constructor assigns it and
        /// Dispose clears it. Both LoadSettings and SaveToSettings check it for null before
        /// touching it.
        /// </summary>
        protected galdaLio.Portfolio.PortfolioViewGreeksSettings greeksSettings;
        private System.ComponentModel.IContainer components = null;
        private beeUI.beeTableLayoutPanel greeksTableLayout;
        private System.Windows.Forms.Label colorHeaderLabel;
        private System.Windows.Forms.Label transparencyHeaderLabel;
        private System.Windows.Forms.Label labelRow2;
        private System.Windows.Forms.Label labelRow3;
        private System.Windows.Forms.Label labelRow4;
        private System.Windows.Forms.Label labelRow5;
        private System.Windows.Forms.Label labelRow6;
        private System.Windows.Forms.Label labelRow7;
        private System.Windows.Forms.Label labelRow8;
        private System.Windows.Forms.Label deltaLabel;
        private System.Windows.Forms.Label thetaLabel;
        private System.Windows.Forms.Label vegaLabel;
        private System.Windows.Forms.Label rhoLabel;
        /// <summary>
        /// Color pickers for grid rows 2 to 8. These rows have a color but no transparency input.
        /// </summary>
        private ColorPickerButton colorPickerRow2;
        private ColorPickerButton colorPickerRow3;
        private ColorPickerButton colorPickerRow4;
        private ColorPickerButton colorPickerRow5;
        private ColorPickerButton colorPickerRow6;
        private ColorPickerButton colorPickerRow7;
        private ColorPickerButton colorPickerRow8;
        private ColorPickerButton deltaColorPicker;
        private ColorPickerButton thetaColorPicker;
        private ColorPickerButton vegaColorPicker;
        private ColorPickerButton rhoColorPicker;
        /// <summary>
        /// Transparency inputs for the delta, theta, vega and rho rows. InitializeComponent limits
        /// them to 0 through 255 and starts each at 255 before LoadSettings overwrites it.
        /// </summary>
        private DevComponents.Editors.IntegerInput deltaTransparencyInput;
        private DevComponents.Editors.IntegerInput thetaTransparencyInput;
        private DevComponents.Editors.IntegerInput vegaTransparencyInput;
        private DevComponents.Editors.IntegerInput rhoTransparencyInput;
        private PanelEx backgroundPanel;

        /// <summary>
        /// The order matters. LoadSettings runs after InitializeComponent has created the controls
        /// and before any ValueChanged handler is attached, so filling in the stored transparencies
        /// does not run those handlers. A null settings argument leaves the designer defaults, such
        /// as 255 for each transparency.
        /// </summary>
        public GreeksSettingsPanel(galdaLio.Portfolio.PortfolioViewGreeksSettings settings)
        {
            InitializeComponent();
            greeksSettings = settings;
            LoadSettings();
            // Each input gets its trigger type set first and then its handler attached, one input
            // at a time.
            deltaTransparencyInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            deltaTransparencyInput.ValueChanged += new EventHandler(DeltaTransparencyInput_ValueChanged);
            thetaTransparencyInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            thetaTransparencyInput.ValueChanged += new EventHandler(ThetaTransparencyInput_ValueChanged);
            vegaTransparencyInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            vegaTransparencyInput.ValueChanged += new EventHandler(VegaTransparencyInput_ValueChanged);
            rhoTransparencyInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            rhoTransparencyInput.ValueChanged += new EventHandler(RhoTransparencyInput_ValueChanged);
        }

        /// <summary>
        /// When disposing is true, this disposes the component container and drops the settings
        /// reference, so later LoadSettings or SaveToSettings calls return at once. base.Dispose
        /// runs on both the disposing path and the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                components = null;
                greeksSettings = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies the stored values into the controls. Rows 2 to 8 and the delta picker get their
        /// colors through static helper calls that also take fixed extra arguments. The theta, vega
        /// and rho colors and all four transparencies are read straight from settings properties.
        /// </summary>
        private void LoadSettings()
        {
            if (greeksSettings == null)
            {
                return;
            }
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor(colorPickerRow2, OptionPanelState.GetBackgroundTopColor(greeksSettings, '\u0093', 170), 'Ð', 185);
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor(colorPickerRow3, CurrencyRateEditor.GetGreeksColor(greeksSettings, 355, 'Ę'), 'ɮ', 519);
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor(colorPickerRow4, IxroLio.Portfolio.Import.GallalorImportPhysical.ႣႳ(greeksSettings, '̢', 877), 'ʱ', 728);
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor(colorPickerRow5, IxroLio.Portfolio.Import.GallalorImportPhysical.ႣႳ(greeksSettings, 'ɡ', 561), '͜', 821);
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor(colorPickerRow6, BackgroundHelpers.ႰႷ(greeksSettings, 607, 516), 'ˣ', 650);
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor(colorPickerRow7, BackgroundHelpers.ႰႷ(greeksSettings, 641, 733), 'ŝ', 308);
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor(colorPickerRow8, HedgeSettingsControl.GetNegativeValuesColor(greeksSettings, 'ý', '¡'), 'ȡ', 584);
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor(deltaColorPicker, CurrencyRateEditor.GetGreeksColor(greeksSettings, 931, 'ϟ'), 'ˋ', 674);
            // From here on the values map one to one between the control and the settings
            // property.
            thetaColorPicker.SelectedColor = greeksSettings.ThetaColor;
            vegaColorPicker.SelectedColor = greeksSettings.VegaColor;
            rhoColorPicker.SelectedColor = greeksSettings.RhoColor;
            deltaTransparencyInput.Value = greeksSettings.DeltaTransparency;
            thetaTransparencyInput.Value = greeksSettings.ThetaTransparency;
            vegaTransparencyInput.Value = greeksSettings.VegaTransparency;
            rhoTransparencyInput.Value = greeksSettings.RhoTransparency;
        }

        /// <summary>
        /// The reverse of LoadSettings. It writes each control value back into the same settings
        /// object, row by row in the same order, with the same split between helper calls and
        /// direct property writes. It returns without writing if the settings reference is null,
        /// for example after Dispose.
        /// </summary>
        public void SaveToSettings()
        {
            if (greeksSettings == null)
            {
                return;
            }
            IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetBackgroundTopColor(greeksSettings, CashFlowValueResolver.GetSelectedColor(colorPickerRow2, 'Ϯ', 926), 514, 635);
            IxroLio.Portfolio.Import.GallalorImport.ႥႷ(greeksSettings, CashFlowValueResolver.GetSelectedColor(colorPickerRow3, 'Ͻ', 909), 'Î', 254);
            PortfolioChartControl2.SetForegroundColor(greeksSettings, CashFlowValueResolver.GetSelectedColor(colorPickerRow4, 'X', 40), 'ƶ', 'Ǎ');
            PayloadAttribute.SetGridColor(greeksSettings, CashFlowValueResolver.GetSelectedColor(colorPickerRow5, 'Ý', 173), 253, 225);
            IxroLio.Portfolio.Import.GallalorImportPhysical.ႤႷ(greeksSettings, CashFlowValueResolver.GetSelectedColor(colorPickerRow6, 'ȇ', 631), 834, 825);
            IxroLio.Portfolio.Import.GallalorImportPhysical.ႤႷ(greeksSettings, CashFlowValueResolver.GetSelectedColor(colorPickerRow7, '¶', 198), 882, 782);
            IxroLio.Portfolio.Import.GallalorImportPhysical.ႤႷ(greeksSettings, CashFlowValueResolver.GetSelectedColor(colorPickerRow8, 'Ͱ', 768), 329, 308);
            IxroLio.Portfolio.Import.GallalorImport.ႥႷ(greeksSettings, CashFlowValueResolver.GetSelectedColor(deltaColorPicker, 'ĺ', 330), '\u009F', 174);
            greeksSettings.ThetaColor = thetaColorPicker.SelectedColor;
            greeksSettings.VegaColor = vegaColorPicker.SelectedColor;
            greeksSettings.RhoColor = rhoColorPicker.SelectedColor;
            // Each value comes from an input that InitializeComponent limited to 0 through 255.
            greeksSettings.DeltaTransparency = deltaTransparencyInput.Value;
            greeksSettings.ThetaTransparency = thetaTransparencyInput.Value;
            greeksSettings.VegaTransparency = vegaTransparencyInput.Value;
            greeksSettings.RhoTransparency = rhoTransparencyInput.Value;
        }

        /// <summary>
        /// Every control is created first, then layout and ISupportInitialize are suspended while
        /// properties are set. The matching EndInit and ResumeLayout calls at the end apply
        /// everything in one pass. The grid puts labels in column 1, color pickers in column 2 and
        /// transparency inputs in column 3. Row 1 holds the two column headers, rows 2 to 8 have
        /// only a color, and rows 9 to 12 (delta, theta, vega, rho) have both. Resource keys and
        /// control names come from static helper calls. The table sits inside backgroundPanel,
        /// which is the control's only child.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GreeksSettingsPanel));
            greeksTableLayout = new beeUI.beeTableLayoutPanel();
            colorHeaderLabel = new System.Windows.Forms.Label();
            transparencyHeaderLabel = new System.Windows.Forms.Label();
            labelRow2 = new System.Windows.Forms.Label();
            labelRow3 = new System.Windows.Forms.Label();
            labelRow4 = new System.Windows.Forms.Label();
            labelRow5 = new System.Windows.Forms.Label();
            deltaLabel = new System.Windows.Forms.Label();
            thetaLabel = new System.Windows.Forms.Label();
            vegaLabel = new System.Windows.Forms.Label();
            rhoLabel = new System.Windows.Forms.Label();
            labelRow6 = new System.Windows.Forms.Label();
            labelRow7 = new System.Windows.Forms.Label();
            labelRow8 = new System.Windows.Forms.Label();
            colorPickerRow2 = new ColorPickerButton();
            colorPickerRow3 = new ColorPickerButton();
            colorPickerRow4 = new ColorPickerButton();
            colorPickerRow5 = new ColorPickerButton();
            colorPickerRow6 = new ColorPickerButton();
            colorPickerRow7 = new ColorPickerButton();
            colorPickerRow8 = new ColorPickerButton();
            deltaColorPicker = new ColorPickerButton();
            thetaColorPicker = new ColorPickerButton();
            vegaColorPicker = new ColorPickerButton();
            rhoColorPicker = new ColorPickerButton();
            deltaTransparencyInput = new DevComponents.Editors.IntegerInput();
            thetaTransparencyInput = new DevComponents.Editors.IntegerInput();
            vegaTransparencyInput = new DevComponents.Editors.IntegerInput();
            rhoTransparencyInput = new DevComponents.Editors.IntegerInput();
            backgroundPanel = new PanelEx();
            greeksTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)deltaTransparencyInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thetaTransparencyInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)vegaTransparencyInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rhoTransparencyInput).BeginInit();
            backgroundPanel.SuspendLayout();
            SuspendLayout();
            // 
            // greeksTableLayout
            // 
            greeksTableLayout.BackColor = PortfolioChartControl3.PickColor(480, 498);
            resources.ApplyResources(greeksTableLayout, TextBuilder.ႨႨ(1, 15L, 11, 1133357118));
            greeksTableLayout.Controls.Add(colorHeaderLabel, 2, 1);
            greeksTableLayout.Controls.Add(transparencyHeaderLabel, 3, 1);
            greeksTableLayout.Controls.Add(labelRow2, 1, 2);
            greeksTableLayout.Controls.Add(labelRow3, 1, 3);
            greeksTableLayout.Controls.Add(labelRow4, 1, 4);
            greeksTableLayout.Controls.Add(labelRow5, 1, 5);
            greeksTableLayout.Controls.Add(deltaLabel, 1, 9);
            greeksTableLayout.Controls.Add(thetaLabel, 1, 10);
            greeksTableLayout.Controls.Add(vegaLabel, 1, 11);
            greeksTableLayout.Controls.Add(rhoLabel, 1, 12);
            greeksTableLayout.Controls.Add(labelRow6, 1, 6);
            greeksTableLayout.Controls.Add(labelRow7, 1, 7);
            greeksTableLayout.Controls.Add(labelRow8, 1, 8);
            greeksTableLayout.Controls.Add(colorPickerRow2, 2, 2);
            greeksTableLayout.Controls.Add(colorPickerRow3, 2, 3);
            greeksTableLayout.Controls.Add(colorPickerRow4, 2, 4);
            greeksTableLayout.Controls.Add(colorPickerRow5, 2, 5);
            greeksTableLayout.Controls.Add(colorPickerRow6, 2, 6);
            greeksTableLayout.Controls.Add(colorPickerRow7, 2, 7);
            greeksTableLayout.Controls.Add(colorPickerRow8, 2, 8);
            greeksTableLayout.Controls.Add(deltaColorPicker, 2, 9);
            greeksTableLayout.Controls.Add(thetaColorPicker, 2, 10);
            greeksTableLayout.Controls.Add(vegaColorPicker, 2, 11);
            greeksTableLayout.Controls.Add(rhoColorPicker, 2, 12);
            greeksTableLayout.Controls.Add(deltaTransparencyInput, 3, 9);
            greeksTableLayout.Controls.Add(thetaTransparencyInput, 3, 10);
            greeksTableLayout.Controls.Add(vegaTransparencyInput, 3, 11);
            greeksTableLayout.Controls.Add(rhoTransparencyInput, 3, 12);
            greeksTableLayout.Name = TextBuilder.ႨႨ(1, 10L, 6, 1133357118);
            // 
            // colorHeaderLabel
            // 
            resources.ApplyResources(colorHeaderLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(7, 205945646, 0));
            colorHeaderLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(3, 205945642, 5);
            // 
            // transparencyHeaderLabel
            // 
            resources.ApplyResources(transparencyHeaderLabel, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 2, 375084468, null));
            transparencyHeaderLabel.Name = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375084471, null);
            // 
            // labelRow2
            // 
            resources.ApplyResources(labelRow2, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(2, 205945800, 5));
            labelRow2.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(5, 205945807, 0);
            // 
            // labelRow3
            // 
            resources.ApplyResources(labelRow3, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196580, 4, 7, 5));
            labelRow3.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196582, 6, 4, 4);
            // 
            // labelRow4
            // 
            resources.ApplyResources(labelRow4, TextBuilder.ႨႨ(1, 15L, 4, 1133357058));
            labelRow4.Name = TextBuilder.ႨႨ(5, 0L, 13, 1133357062);
            // 
            // labelRow5
            // 
            resources.ApplyResources(labelRow5, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295508, null, 1, typeof(SuspendedStrategyPair)));
            labelRow5.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295509, null, 0, typeof(PortfolioChartControl2.ChartDelegates));
            // 
            // deltaLabel
            // 
            resources.ApplyResources(deltaLabel, LabelStyleSetter.Ⴐ(424911483, 4L, 6));
            deltaLabel.Name = LabelStyleSetter.Ⴐ(424911480, 5L, 5);
            // 
            // thetaLabel
            // 
            resources.ApplyResources(thetaLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085294704, null, 5, typeof(FontFactory)));
            thetaLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085294708, null, 1, typeof(HedgeSettingsControl));
            // 
            // vegaLabel
            // 
            resources.ApplyResources(vegaLabel, FontFactory.ႨႨ(28, 141280298, 2));
            vegaLabel.Name = FontFactory.ႨႨ(25, 141280288, 8);
            // 
            // rhoLabel
            // 
            resources.ApplyResources(rhoLabel, PortfolioChartControl2.DecodeText(3, 975719771, null));
            rhoLabel.Name = PortfolioChartControl2.DecodeText(0, 975719768, null);
            // 
            // labelRow6
            // 
            resources.ApplyResources(labelRow6, FontFactory.ႨႨ(15, 141280727, 5));
            labelRow6.Name = FontFactory.ႨႨ(12, 141280721, 3);
            // 
            // labelRow7
            // 
            resources.ApplyResources(labelRow7, LabelStyleSetter.Ⴐ(424911496, 14L, 4));
            labelRow7.Name = LabelStyleSetter.Ⴐ(424911496, 3L, 4);
            // 
            // labelRow8
            // 
            resources.ApplyResources(labelRow8, TextBuilder.ႨႨ(1, 13L, 13, 1133357100));
            labelRow8.Name = TextBuilder.ႨႨ(6, 13L, 0, 1133357099);
            // 
            // colorPickerRow2
            // 
            colorPickerRow2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(colorPickerRow2, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375084251, null));
            colorPickerRow2.Image = (System.Drawing.Image)resources.GetObject(PortfolioChartControl2.DecodeText(8, 975719021, null));
            colorPickerRow2.Name = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 7, 375084255, null);
            colorPickerRow2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorPickerRow2.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerRow3
            // 
            colorPickerRow3.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(colorPickerRow3, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660164, 7, null));
            colorPickerRow3.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 2, 375083513, null));
            colorPickerRow3.Name = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660166, 5, null);
            colorPickerRow3.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorPickerRow3.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerRow4
            // 
            colorPickerRow4.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(colorPickerRow4, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(4, 205944962, 0));
            colorPickerRow4.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 6, 375083462, null));
            colorPickerRow4.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(2, 205944964, 5);
            colorPickerRow4.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorPickerRow4.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerRow5
            // 
            colorPickerRow5.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(colorPickerRow5, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 4, 375084076, null));
            colorPickerRow5.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196375, 2, 14, 6));
            colorPickerRow5.Name = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375084075, null);
            colorPickerRow5.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorPickerRow5.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerRow6
            // 
            colorPickerRow6.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(colorPickerRow6, TextBuilder.ႨႨ(3, 5L, 9, 1133357698));
            colorPickerRow6.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 2, 375083479, null));
            colorPickerRow6.Name = TextBuilder.ႨႨ(8, 8L, 6, 1133357705);
            colorPickerRow6.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorPickerRow6.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerRow7
            // 
            colorPickerRow7.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(colorPickerRow7, LabelStyleSetter.Ⴐ(424911790, 15L, 7));
            colorPickerRow7.Image = (System.Drawing.Image)resources.GetObject(PortfolioChartControl2.DecodeText(0, 975718928, null));
            colorPickerRow7.Name = LabelStyleSetter.Ⴐ(424911784, 7L, 1);
            colorPickerRow7.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorPickerRow7.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerRow8
            // 
            colorPickerRow8.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(colorPickerRow8, FontFactory.ႨႨ(22, 141280692, 1));
            colorPickerRow8.Image = (System.Drawing.Image)resources.GetObject(PortfolioChartControl2.DecodeText(4, 975718927, null));
            colorPickerRow8.Name = FontFactory.ႨႨ(6, 141280701, 8);
            colorPickerRow8.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorPickerRow8.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // deltaColorPicker
            // 
            deltaColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(deltaColorPicker, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(1, 205944952, 0));
            deltaColorPicker.Image = (System.Drawing.Image)resources.GetObject(FontFactory.ႨႨ(1, 141279614, 2));
            deltaColorPicker.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(0, 205944953, 7);
            deltaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            deltaColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // thetaColorPicker
            // 
            thetaColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(thetaColorPicker, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 6, 375084230, null));
            thetaColorPicker.Image = (System.Drawing.Image)resources.GetObject(LabelStyleSetter.Ⴐ(424911902, 10L, 5));
            thetaColorPicker.Name = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 6, 375084230, null);
            thetaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            thetaColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // vegaColorPicker
            // 
            vegaColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(vegaColorPicker, PortfolioChartControl2.DecodeText(0, 975719640, null));
            vegaColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 0, 375083482, null));
            vegaColorPicker.Name = PortfolioChartControl2.DecodeText(0, 975719640, null);
            vegaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            vegaColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // rhoColorPicker
            // 
            rhoColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(rhoColorPicker, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196886, 5, 9, 13));
            rhoColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 6, 375083305, null));
            rhoColorPicker.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196887, 4, 7, 1);
            rhoColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            rhoColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // deltaTransparencyInput
            // 
            deltaTransparencyInput.BackgroundStyle.Class = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196455, 5, 0, 13);
            deltaTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
            deltaTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(deltaTransparencyInput, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196763, 4, 0, 13));
            deltaTransparencyInput.MaxValue = 255;
            deltaTransparencyInput.MinValue = 0;
            deltaTransparencyInput.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196765, 2, 6, 15);
            deltaTransparencyInput.ShowUpDown = true;
            deltaTransparencyInput.Value = 255;
            // 
            // thetaTransparencyInput
            // 
            thetaTransparencyInput.BackgroundStyle.Class = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196453, 7, 0, 12);
            thetaTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
            thetaTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(thetaTransparencyInput, PortfolioChartControl2.DecodeText(3, 975719445, null));
            thetaTransparencyInput.MaxValue = 255;
            thetaTransparencyInput.MinValue = 0;
            thetaTransparencyInput.Name = PortfolioChartControl2.DecodeText(2, 975719444, null);
            thetaTransparencyInput.ShowUpDown = true;
            thetaTransparencyInput.Value = 255;
            // 
            // vegaTransparencyInput
            // 
            vegaTransparencyInput.BackgroundStyle.Class = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196451, 1, 14, 1);
            vegaTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
            vegaTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(vegaTransparencyInput, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085294701, null, 3, typeof(RenameDialog2)));
            vegaTransparencyInput.MaxValue = 255;
            vegaTransparencyInput.MinValue = 0;
            vegaTransparencyInput.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085294694, null, 8, typeof(PortfolioChartControl5.ChartMode));
            vegaTransparencyInput.ShowUpDown = true;
            vegaTransparencyInput.Value = 255;
            // 
            // rhoTransparencyInput
            // 
            rhoTransparencyInput.BackgroundStyle.Class = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196452, 6, 5, 13);
            rhoTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
            rhoTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(rhoTransparencyInput, PortfolioChartControl2.DecodeText(3, 975719566, null));
            rhoTransparencyInput.MaxValue = 255;
            rhoTransparencyInput.MinValue = 0;
            rhoTransparencyInput.Name = PortfolioChartControl2.DecodeText(7, 975719562, null);
            rhoTransparencyInput.ShowUpDown = true;
            rhoTransparencyInput.Value = 255;
            // 
            // backgroundPanel
            // 
            backgroundPanel.CanvasColor = System.Drawing.Color.Empty;
            backgroundPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            backgroundPanel.Controls.Add(greeksTableLayout);
            backgroundPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(backgroundPanel, FontFactory.ႨႨ(14, 141280538, 8));
            backgroundPanel.Name = FontFactory.ႨႨ(21, 141280534, 4);
            backgroundPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            backgroundPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            backgroundPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            backgroundPanel.Style.Border = eBorderType.SingleLine;
            backgroundPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            backgroundPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            backgroundPanel.Style.GradientAngle = 90;
            // 
            // GreeksSettingsPanel
            // 
            resources.ApplyResources(this, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660869, 4, null));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(backgroundPanel);
            Name = PortfolioTabView2.LookupString(1879562878, typeof(TextBuilder), 1, 'Õ');
            greeksTableLayout.ResumeLayout(false);
            greeksTableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)deltaTransparencyInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)thetaTransparencyInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)vegaTransparencyInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)rhoTransparencyInput).EndInit();
            backgroundPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Each of the four ValueChanged handlers passes only its own input, plus a fixed pair of
        /// extra arguments, to the same static helper. They fire only for changes made after
        /// construction, because the constructor attaches them after LoadSettings.
        /// </summary>
        private void DeltaTransparencyInput_ValueChanged(object sender, EventArgs e)
        {
            BloombergStrategyImporter.ResetInputPositions(deltaTransparencyInput, 68, 108);
        }

        private void ThetaTransparencyInput_ValueChanged(object sender, EventArgs e)
        {
            BloombergStrategyImporter.ResetInputPositions(thetaTransparencyInput, 816, 792);
        }

        private void VegaTransparencyInput_ValueChanged(object sender, EventArgs e)
        {
            BloombergStrategyImporter.ResetInputPositions(vegaTransparencyInput, 19, 59);
        }

        private void RhoTransparencyInput_ValueChanged(object sender, EventArgs e)
        {
            BloombergStrategyImporter.ResetInputPositions(rhoTransparencyInput, 28, 52);
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, and makes
        /// a single call to ChartPartControl.AttachResourceResolver.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static GreeksSettingsPanel()
        {
            ChartPartControl.AttachResourceResolver();
        }

        /// <summary>
        /// Each wrapper from here down forwards to one property or library call on its typed
        /// argument. All of them except SetPortfolioColors ignore their trailing key arguments.
        /// This one returns the chart's BackgroundStyle.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Nevron.GraphicsCore.NBackgroundStyle GetBackgroundStyle<T0>(T0 chart, short key1, char key2) where T0 : Nevron.Chart.WinForm.NChartControl
        {
            return chart.BackgroundStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSuperTabStyle<T0>(T0 tabControl, DevComponents.DotNetBar.eSuperTabStyle style, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.TabStyle = style;
        }

        /// <summary>
        /// Returns the axis Maximum property. Nothing is computed from the key arguments.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double GetAxisValue<T0>(T0 axis, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.Maximum;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAreaAlignment<T0>(T0 chartArea, System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles alignment, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            chartArea.AlignmentStyle = alignment;
        }

        /// <summary>
        /// Control.Invoke runs the delegate on the control's UI thread, blocks the caller until it
        /// finishes, and returns the delegate's result.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static object InvokeOnControl<T0, T1>(T1 control, T0 method, int key1, int key2) where T0 : System.Delegate where T1 : System.Windows.Forms.Control
        {
            return control.Invoke(method);
        }

        /// <summary>
        /// Returns the template's CrossedUpBarColor property as is.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetPopupColor<T0>(T0 template, char key1, int key2) where T0 : galdaLio.Strategies.PayoffChartTemplate
        {
            return template.CrossedUpBarColor;
        }

        /// <summary>
        /// The cast succeeds only when path is a string; any other reference type throws
        /// InvalidCastException. File.ReadAllText reads the whole file at once and throws if the
        /// file is missing or unreadable.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string ReadTextFile<T0>(T0 path, short key1, char key2) where T0 : class
        {
            return File.ReadAllText((string)(object)path);
        }

        /// <summary>
        /// Path.Combine throws ArgumentNullException for a null array or a null element. A rooted
        /// element discards all the elements before it.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string CombineFilePath(string[] parts, int key1, char key2)
        {
            return Path.Combine(parts);
        }

        /// <summary>
        /// The two keys choose the target property. When key1 XOR key2 equals 61, the color goes to
        /// BackgroundBottomColor; otherwise it goes to ForegroundColor. For example, 60 and 1 give
        /// 61 and set the bottom background, while 2 and 3 give 1 and set the foreground.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetPortfolioColors<T0>(T0 legs, System.Drawing.Color color, short key1, short key2) where T0 : galdaLio.Portfolio.PortfolioViewLegs
        {
            if ((key1 ^ key2) - 61 == 0)
            {
                legs.BackgroundBottomColor = color;
            }
            else
            {
                legs.ForegroundColor = color;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetWorkflowActive<T0>(T0 item, bool active, short key1, short key2) where T0 : IxroLio.Workflow.WorkflowItem
        {
            item.Active = active;
        }

        /// <summary>
        /// GetElementAt takes a point in the grid's own client coordinates.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridElement GetGridElementAt<T0>(T0 grid, System.Drawing.Point location, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            return grid.GetElementAt(location);
        }

        /// <summary>
        /// Groups references to a portfolio, several editors, an event handler and a set of tab
        /// controls in one object. The constructor assigns nothing, so every field stays null until
        /// a caller sets it.
        /// </summary>
        internal sealed class ControlSet
        {
            internal galdaLio.Portfolio.PortfolioData Portfolio;
            internal PortfolioColorPanel Components;
            internal PortfolioDashboard ColorPanel;
            internal PortfolioTabView2 ThetaLabel;
            internal PayoffChartStyleEditor VegaLabel;
            internal HedgeColorSettingsControl RhoLabel;
            internal System.EventHandler<System.EventArgs> ChangedHandler;
            internal beeUI.beeTableLayoutPanel Table;
            internal DevComponents.DotNetBar.SuperTabControl TabControl;
            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanelOne;
            internal DevComponents.DotNetBar.SuperTabItem TabItemOne;
            internal DevComponents.DotNetBar.ButtonX CloseButton;
            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanelTwo;
            internal DevComponents.DotNetBar.SuperTabItem TabItemTwo;
            internal DevComponents.DotNetBar.SuperTabItem TabItemThree;
            internal DevComponents.DotNetBar.SuperTabItem TabItemFour;
            internal DevComponents.DotNetBar.SuperTabItem TabItemFive;
            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanelThree;
            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanelFour;
            internal DevComponents.DotNetBar.SuperTabItem TabItemSix;
            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanelFive;
            internal DevComponents.DotNetBar.PanelEx CanvasPanel;

            internal ControlSet()
            {
            }
        }
    }
}
