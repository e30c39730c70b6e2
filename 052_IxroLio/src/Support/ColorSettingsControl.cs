/*
 * A Windows Forms user control that edits four colors on a payoff chart template: the up bar, down
 * bar, call and put colors. DisplaySettings copies the template's colors into four color picker
 * buttons, and ApplySettings writes the pickers' current colors back into the template.
 * ApplySettings returns false, and logs an error, when the context or template is null.
 * InitializeComponent builds the layout inside a resource holder, which also owns the components
 * container that Dispose releases. The nested ActiveFlagState and FormState classes only hold
 * fields and have no behavior here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DevComponents.DotNetBar;

namespace Support
{
    internal sealed partial class ColorSettingsControl : UserControl, IPayoffSettingsView
    {
        /// <summary>
        /// Labels sit in column 1 and pickers in column 3 of the layout panel, in rows 1 to 4. The
        /// row-2 label is the holder's noteLabel, and it pairs with downBarColorPicker.
        /// </summary>
        private Label upBarLabel;
        private Label callColorLabel;
        private Label putColorLabel;
        /// <summary>
        /// Each picker maps to exactly one template color property, and DisplaySettings and
        /// ApplySettings use the same pairing. Adding a color therefore means changing both methods
        /// and InitializeComponent.
        /// </summary>
        private ColorPickerButton upBarColorPicker;
        private ColorPickerButton downBarColorPicker;
        private ColorPickerButton callColorPicker;
        private ColorPickerButton putColorPicker;
        /// <summary>
        /// The holder is created when the field is initialized, so it already exists when the
        /// constructor runs InitializeComponent, which assigns the layout panel and note label into
        /// it.
        /// </summary>
        private PayoffTemplateControl.ResourceHolder holder = new PayoffTemplateControl.ResourceHolder();

        public ColorSettingsControl()
        {
            // This must run before DisplaySettings or ApplySettings, because it is what creates
            // the pickers those methods read and write.
            InitializeComponent();
        }

        public void DisplaySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings historySettings)
        {
            // When context or template is null, nothing changes, so the pickers keep whatever
            // colors they already showed.
            if (context == null || template == null)
                return;

            upBarColorPicker.SelectedColor = template.CrossedUpBarColor;
            downBarColorPicker.SelectedColor = template.CrossedDownBarColor;
            callColorPicker.SelectedColor = template.Crossed_DPD_OI_CallColor;
            putColorPicker.SelectedColor = template.Crossed_DPD_OI_PutColor;
        }

        public bool ApplySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings historySettings)
        {
            // Unlike DisplaySettings, a null argument here is logged as an error and returned as
            // false, so the caller can tell the template was left unchanged.
            if (context == null || template == null)
            {
                IxroLio.Payoff.Controls.ctlChartsCompound.GetLogger(1012, 'Λ').Error(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 3L, 925476733));
                return false;
            }

            // All four colors are written every time, so a picker the user never touched still
            // overwrites its template color. If DisplaySettings ran first, that value is the
            // template's own color; otherwise it is whatever the picker held after construction.
            template.CrossedUpBarColor = upBarColorPicker.SelectedColor;
            template.CrossedDownBarColor = downBarColorPicker.SelectedColor;
            template.Crossed_DPD_OI_CallColor = callColorPicker.SelectedColor;
            template.Crossed_DPD_OI_PutColor = putColorPicker.SelectedColor;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the holder's components container is disposed here. The layout panel and its
            // child controls are disposed by base.Dispose through the Controls collection.
            if (disposing && holder.components != null)
            {
                holder.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on both the panel and the control while children are added and
        /// localized resources are applied, then resumed once, so layout is computed a single time.
        /// The rectangle (2, 2, 12, 12) sets the 12-by-12 area, 2 pixels in from the corner, where
        /// each picker button draws its selected color.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorSettingsControl));
            this.holder.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.upBarLabel = new System.Windows.Forms.Label();
            this.holder.noteLabel = new System.Windows.Forms.Label();
            this.callColorLabel = new System.Windows.Forms.Label();
            this.putColorLabel = new System.Windows.Forms.Label();
            this.upBarColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.downBarColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.callColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.putColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.holder.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.holder.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.holder.layoutPanel, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(14, 3, 1851093181));
            this.holder.layoutPanel.Controls.Add(this.upBarLabel, 1, 1);
            this.holder.layoutPanel.Controls.Add(this.holder.noteLabel, 1, 2);
            this.holder.layoutPanel.Controls.Add(this.callColorLabel, 1, 3);
            this.holder.layoutPanel.Controls.Add(this.putColorLabel, 1, 4);
            this.holder.layoutPanel.Controls.Add(this.upBarColorPicker, 3, 1);
            this.holder.layoutPanel.Controls.Add(this.downBarColorPicker, 3, 2);
            this.holder.layoutPanel.Controls.Add(this.callColorPicker, 3, 3);
            this.holder.layoutPanel.Controls.Add(this.putColorPicker, 3, 4);
            this.holder.layoutPanel.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(12, 6, 1851093176);
            // 
            // upBarLabel
            // 
            resources.ApplyResources(this.upBarLabel, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 9L, 925477683));
            this.holder.layoutPanel.SetColumnSpan(this.upBarLabel, 2);
            this.upBarLabel.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 1L, 925477689);
            // 
            // noteLabel
            // 
            resources.ApplyResources(this.holder.noteLabel, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(6, 3, 1851093177));
            this.holder.layoutPanel.SetColumnSpan(this.holder.noteLabel, 2);
            this.holder.noteLabel.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(11, 5, 1851093183);
            // 
            // callColorLabel
            // 
            resources.ApplyResources(this.callColorLabel, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200696, 2));
            this.holder.layoutPanel.SetColumnSpan(this.callColorLabel, 2);
            this.callColorLabel.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200700, 6);
            // 
            // putColorLabel
            // 
            resources.ApplyResources(this.putColorLabel, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 4, 3L, 925477791));
            this.holder.layoutPanel.SetColumnSpan(this.putColorLabel, 2);
            this.putColorLabel.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 13L, 925477784);
            // 
            // upBarColorPicker
            // 
            this.upBarColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.upBarColorPicker, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 14L, 925477690));
            this.upBarColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(12, 1, 1851096554));
            this.upBarColorPicker.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 5L, 925477692);
            this.upBarColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.upBarColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // downBarColorPicker
            // 
            this.downBarColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.downBarColorPicker, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 2L, 925477664));
            this.downBarColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200059, 2));
            this.downBarColorPicker.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 0L, 925477669);
            this.downBarColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.downBarColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // callColorPicker
            // 
            this.callColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.callColorPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200689, 7));
            this.callColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 7L, 925476722));
            this.callColorPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200694, 0);
            this.callColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.callColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // putColorPicker
            // 
            this.putColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.putColorPicker, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200699, 5));
            this.putColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(13, 3, 1851093997));
            this.putColorPicker.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200702, 0);
            this.putColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.putColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorSettingsControl
            // 
            resources.ApplyResources(this, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(7, 6, 1851094017));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.holder.layoutPanel);
            this.DoubleBuffered = true;
            this.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 7L, 925478486);
            this.holder.layoutPanel.ResumeLayout(false);
            this.holder.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A mutable reference type wrapping a single flag, so every holder of the same instance
        /// sees the same IsActive value.
        /// </summary>
        internal sealed class ActiveFlagState
        {
            internal bool IsActive;

            internal ActiveFlagState()
            {
            }
        }

        internal sealed partial class FormState
        {
            /// <summary>
            /// The two concurrent double-to-double maps and the trailing double are stored as one
            /// tuple. A tuple's members cannot be reassigned, so changing them means storing a new
            /// tuple, which replaces all three together.
            /// </summary>
            internal calneVo.ThreadSafeObject<System.Tuple<System.Collections.Concurrent.ConcurrentDictionary<double, double>, System.Collections.Concurrent.ConcurrentDictionary<double, double>, double>> DpdCache;
            internal IxroLio.Tools.DpdCalculator Calculator;
            internal bool IsCalculating;
            internal System.Guid SessionId;
            internal int RequestCount;
            internal DataFeed.BarSerie BarSeries;
            internal int Step;
            internal Nevron.GraphicsCore.NRange1DD PriceRange;
            internal Nevron.GraphicsCore.NRange1DD OptionRange;
            internal System.Drawing.Point Location;
            internal System.Drawing.Color CallColor;
            internal System.Drawing.Color PutColor;
            internal System.Drawing.Color BorderColor;
            internal System.Drawing.Color GridColor;
            internal System.Drawing.Color AxisColor;
            internal System.Drawing.Color TextColor;
            /// <summary>
            /// A Stopwatch measures elapsed time only once it is started and stops accumulating
            /// when it is stopped, so this field reports nothing until code starts it.
            /// </summary>
            internal System.Diagnostics.Stopwatch Timer;
            internal bool IsBusy;
            internal int ProcessedCount;
            internal DataFeed.OptionChainTradingClassExpirySelection ExpirySelection;
            internal DataFeed.OpenInterestByStrike OpenInterest;
            internal IxroLio.Tools.TriggerLevelsCalculator TriggerCalculator;
            internal long Timestamp;
            internal bool IsLoaded;
            internal System.Windows.Forms.ToolStripMenuItem FirstMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem SecondMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ThirdMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem FourthMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem FifthMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem SixthMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem SeventhMenuItem;
            internal System.Windows.Forms.SaveFileDialog SaveDialog;
            internal DevComponents.DotNetBar.PanelEx MainPanel;
            internal beeUI.beeTableLayoutPanel MainLayout;
            internal beeUI.beeTableLayoutPanel SecondaryLayout;
            internal System.Windows.Forms.Label HeaderLabel;
            internal System.Windows.Forms.Label FooterLabel;
            internal System.Windows.Forms.Label NoteLabel;
            internal System.Windows.Forms.Label HintLabel;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label SubtitleLabel;
            internal System.Windows.Forms.Label DescriptionLabel;
            internal DevComponents.DotNetBar.PanelEx ContentPanel;
            internal System.Windows.Forms.ToolTip ToolTipHelper;
            internal beeUI.beeTableLayoutPanel InputLayout;
            internal beeUI.beeDoubleInput AmountInput;
            internal DevComponents.DotNetBar.PanelEx FooterPanel;
            internal beeUI.beeTableLayoutPanel ButtonLayout;
            internal System.Windows.Forms.Label ValueLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBoxSelector;
            internal System.Windows.Forms.ToolStripMenuItem EighthMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem NinthMenuItem;
            internal System.Windows.Forms.Panel LeftPanel;
            internal System.Windows.Forms.Panel RightPanel;
            internal System.Windows.Forms.Label TopLabel;
            internal System.Windows.Forms.Panel TopPanel;
            internal System.Windows.Forms.Panel BottomPanel;
            internal System.Windows.Forms.Label BottomLabel;
            internal beeUI.beeTableLayoutPanel GridLayout;
            internal System.Windows.Forms.Label FirstCaption;
            internal System.Windows.Forms.Label SecondCaption;
            internal System.Windows.Forms.Label ThirdCaption;
            internal System.Windows.Forms.Label FourthCaption;
            internal System.Windows.Forms.Label FifthCaption;
            internal System.Windows.Forms.ToolStripMenuItem TenthMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem EleventhMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem TwelfthMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ThirteenthMenuItem;
            internal System.Windows.Forms.Panel SidePanel;
            internal System.Windows.Forms.Label ExtraLabelOne;
            internal System.Windows.Forms.Label ExtraLabelTwo;
            internal System.Windows.Forms.Label ExtraLabelThree;

            internal FormState()
            {
            }
        }
    }
}
