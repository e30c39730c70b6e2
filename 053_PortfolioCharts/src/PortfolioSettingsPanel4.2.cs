/*
 * A user control that edits four colors of a portfolio's commitment view settings: the top and
 * bottom background colors, the foreground color and the notes color. Constructing the control or
 * assigning Portfolio calls LoadColors, which copies the stored colors into the pickers.
 * SaveColors copies the picker colors back into the settings and is public, so the owner decides
 * when edits are kept. Both methods do nothing when there is no portfolio or no chart view
 * settings. InitializeComponent builds a bordered panel that holds a table with labels in column 1
 * and color pickers in column 2.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using System.Threading;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing.Drawing2D;
using System.Resources;
using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsPanel4 : UserControl
    {
        /// <summary>
        /// The portfolio whose settings are read and written. While it is null, loading and saving
        /// do nothing.
        /// </summary>
        protected PortfolioData PortfolioSource;

        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private Label topColorLabel;
        private Label notesColorLabel;
        private DevComponents.DotNetBar.ColorPickerButton topColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton bottomColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton foregroundColorPicker;
        /// <summary>
        /// Holds the title and confidence labels, the notes color picker, the outer panel and the
        /// container that Dispose releases.
        /// </summary>
        private VarSettingsControl.ControlComponents parts;

        /// <summary>
        /// Kept out of the property grid and out of designer serialization, so designer-generated
        /// code never assigns a PortfolioData.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return this.PortfolioSource;
            }
            set
            {
                // Setting null does not clear the pickers, because LoadColors returns early and
                // they keep the previous portfolio's colors.
                this.PortfolioSource = value;
                this.LoadColors();
            }
        }

        public PortfolioSettingsPanel4(PortfolioData portfolio)
        {
            // Must run before LoadColors, which writes to pickers that are only created here.
            this.InitializeComponent();
            this.PortfolioSource = portfolio;
            this.LoadColors();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.parts.Container != null)
                {
                    this.parts.Container.Dispose();
                    // Set to null after disposal, so a repeated Dispose skips the container.
                    this.parts.Container = null;
                }
                this.PortfolioSource = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fetches the chart view settings, then their commitment settings, and copies four colors
        /// into the pickers. If either lookup returns null, every picker keeps its current color.
        /// </summary>
        private void LoadColors()
        {
            if (this.PortfolioSource == null)
                return;
            if (IxroLio.Portfolio.Resources.Controls.Simulation.GetChartsViewSettings<PortfolioData>(this.PortfolioSource, '¼', 'ã') == null)
                return;
            object settings = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetCommitment<PortfolioViewSettings>(IxroLio.Portfolio.Resources.Controls.Simulation.GetChartsViewSettings<PortfolioData>(this.PortfolioSource, 'Ż', 'Ĥ'), 5, '}');
            // A null result passes through this cast unchanged and is caught by the check below.
            PortfolioViewCommitmentSettings commitmentSettings = (PortfolioViewCommitmentSettings)settings;
            if (commitmentSettings == null)
                return;
            this.topColorPicker.SelectedColor = commitmentSettings.BackgroundTopColor;
            this.bottomColorPicker.SelectedColor = commitmentSettings.BackgroundBottomColor;
            this.foregroundColorPicker.SelectedColor = commitmentSettings.ForegroundColor;
            this.parts.ColorPicker.SelectedColor = commitmentSettings.NotesColor;
        }

        /// <summary>
        /// Writes into the settings object that the lookup returns. The type check skips all four
        /// writes when that object is null or of another type.
        /// </summary>
        public void SaveColors()
        {
            if (this.PortfolioSource == null)
                return;
            if (IxroLio.Portfolio.Resources.Controls.Simulation.GetChartsViewSettings<PortfolioData>(this.PortfolioSource, '̡', ';') == null)
                return;
            object settings = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetCommitment<PortfolioViewSettings>(IxroLio.Portfolio.Resources.Controls.Simulation.GetChartsViewSettings<PortfolioData>(this.PortfolioSource, 'ʉ', '˖'), 190, 'Æ');
            if (!(settings is PortfolioViewCommitmentSettings))
                return;
            ((PortfolioViewCommitmentSettings)settings).BackgroundTopColor = this.topColorPicker.SelectedColor;
            ((PortfolioViewCommitmentSettings)settings).BackgroundBottomColor = this.bottomColorPicker.SelectedColor;
            ((PortfolioViewCommitmentSettings)settings).ForegroundColor = this.foregroundColorPicker.SelectedColor;
            (settings as PortfolioViewCommitmentSettings).NotesColor = this.parts.ColorPicker.SelectedColor;
        }

        /// <summary>
        /// Suspends layout on the table, the panel and the control while children are added, then
        /// resumes it at the end so the layout is computed once. The labels sit in rows 1 to 4 of
        /// column 1, each beside its picker in column 2. Texts, sizes and picker images come from
        /// resource keys that match the control names.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioSettingsPanel4));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.topColorLabel = new Label();
            this.parts.TitleLabel = new Label();
            this.parts.ConfidenceCombo = new Label();
            this.notesColorLabel = new Label();
            this.parts.Panel = new DevComponents.DotNetBar.PanelEx();
            this.topColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.bottomColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.foregroundColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.parts.ColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.tableLayoutPanel.SuspendLayout();
            this.parts.Panel.SuspendLayout();
            this.SuspendLayout();
            IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.Ⴓ<Control>(this.tableLayoutPanel, ColorSettingsControl.GetNamedColor(239, 'â'), 'Χ', 914);
            resources.ApplyResources(this.tableLayoutPanel, "beeTableLayoutPanel1");
            this.tableLayoutPanel.Controls.Add(this.topColorLabel, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.parts.TitleLabel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.parts.ConfidenceCombo, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.notesColorLabel, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.topColorPicker, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.bottomColorPicker, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.foregroundColorPicker, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.parts.ColorPicker, 2, 4);
            this.tableLayoutPanel.Name = "beeTableLayoutPanel1";
            resources.ApplyResources(this.topColorLabel, "label1");
            this.topColorLabel.Name = "label1";
            resources.ApplyResources(this.parts.TitleLabel, "label3");
            this.parts.TitleLabel.Name = "label3";
            resources.ApplyResources(this.parts.ConfidenceCombo, "label4");
            this.parts.ConfidenceCombo.Name = "label4";
            resources.ApplyResources(this.notesColorLabel, "label2");
            this.notesColorLabel.Name = "label2";
            this.parts.Panel.CanvasColor = Color.Empty;
            this.parts.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.parts.Panel.Controls.Add(this.tableLayoutPanel);
            this.parts.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.parts.Panel, "panelEx2");
            this.parts.Panel.Name = "panelEx2";
            this.parts.Panel.Style.Alignment = StringAlignment.Center;
            this.parts.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.parts.Panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.parts.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.parts.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.parts.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.parts.Panel.Style.GradientAngle = 90;
            this.topColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.topColorPicker, "colorPickerTop");
            this.topColorPicker.Image = (Image)resources.GetObject("colorPickerTop.SelectedColorImage");
            this.topColorPicker.Name = "colorPickerTop";
            this.topColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.topColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.bottomColorPicker, "colorPickerMiddle");
            this.bottomColorPicker.Image = (Image)resources.GetObject("colorPickerMiddle.SelectedColorImage");
            this.bottomColorPicker.Name = "colorPickerMiddle";
            this.bottomColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.bottomColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.foregroundColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.foregroundColorPicker, "colorPickerBottom");
            this.foregroundColorPicker.Image = (Image)resources.GetObject("colorPickerBottom.SelectedColorImage");
            this.foregroundColorPicker.Name = "colorPickerBottom";
            this.foregroundColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.foregroundColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.parts.ColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.parts.ColorPicker, "colorPickerNotes");
            this.parts.ColorPicker.Image = (Image)resources.GetObject("colorPickerNotes.SelectedColorImage");
            this.parts.ColorPicker.Name = "colorPickerNotes";
            this.parts.ColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.parts.ColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add((Control)this.parts.Panel);
            this.Name = "ႷႨ";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.parts.Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal sealed partial class ControlHolder
        {
            internal PortfolioData Portfolio;
            internal bool IsLoaded;
            internal System.Threading.Timer RefreshTimer;
            internal IContainer ComponentContainer;
            internal beeUI.beeSuperGrid SuperGrid;
            internal ToolStripMenuItem ViewMenuItem;
            internal ToolStripSeparator ViewMenuSeparator;
            internal ToolStripMenuItem DisplayMenuItem;
            internal ColorDialog ColorDialog;
            internal ToolStripMenuItem ExportMenuItem;
            internal ToolStripMenuItem PrintMenuItem;
            internal ToolStripMenuItem SaveMenuItem;
            internal ToolStripMenuItem OpenMenuItem;
            internal ToolStripMenuItem CloseMenuItem;
            internal ToolStripMenuItem RefreshMenuItem;
            internal ToolStripMenuItem ResetMenuItem;
            internal ToolStripMenuItem ZoomInMenuItem;
            internal ToolStripMenuItem ZoomOutMenuItem;
            internal ToolStripSeparator FirstSeparator;
            internal ToolStripMenuItem FilterMenuItem;
            internal ToolStripMenuItem SortMenuItem;
            internal ToolStripMenuItem GroupMenuItem;
            internal ToolStripSeparator SecondSeparator;
            internal beeUI.beeTableLayoutPanel ContentLayoutPanel;
            internal Panel ContentPanel;
            internal ToolStripMenuItem ExpandMenuItem;
            internal ToolStripMenuItem CollapseMenuItem;
            internal ToolStripMenuItem SelectMenuItem;
            internal ContextMenuStrip ShortcutMenu;
            internal ToolStripSeparator ThirdSeparator;
            internal ToolStripMenuItem ToolsMenuItem;
            internal ToolStripMenuItem HelpMenuItem;

            /// <summary>
            /// Does nothing, so every field keeps its default: null references and IsLoaded false.
            /// </summary>
            internal ControlHolder()
            {
            }
        }
    }
}
