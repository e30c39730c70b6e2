/*
 * Lets the user edit four colors of the portfolio's commitment chart settings: background top,
 * background bottom, foreground and notes. LoadSettings copies those colors from the portfolio
 * into the color pickers, both at construction and whenever the PortfolioData property is
 * assigned. Edits stay in the pickers until the owner calls SaveSettings, which writes them back
 * into the same settings object.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    internal sealed partial class QuickAlertsPanel : UserControl
    {
        protected PortfolioData Portfolio;
        private IContainer components = null;
        private beeTableLayoutPanel beeTableLayoutPanel1;
        private Label labelTopColor;
        private Label labelBottomColor;
        private Label labelForegroundColor;
        private Label labelNotesColor;
        private PanelEx panelEx1;
        private ColorPickerButton colorPickerTop;
        private ColorPickerButton colorPickerBottom;
        private ColorPickerButton colorPickerForeground;
        private ColorPickerButton colorPickerNotes;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData PortfolioData
        {
            get => Portfolio;
            set {
                // Assigning a new portfolio refreshes the pickers at once, but assigning null
                // leaves them showing the previous colors because LoadSettings returns early.
                Portfolio = value;
                LoadSettings();
            }
        }


        public QuickAlertsPanel(PortfolioData m)
        {
            // Must run before LoadSettings, which writes to the color pickers created here.
            InitializeComponent();
            Portfolio = m;
            LoadSettings();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                components = null;
                // Drops the portfolio reference so the disposed panel no longer holds it.
                Portfolio = null;
            }
            base.Dispose(disposing);
        }

        private void LoadSettings()
        {
            // A missing portfolio, settings object or Commitment entry leaves every picker
            // unchanged rather than reset.
            if (Portfolio == null || Portfolio.ChartsViewSettings == null)
                return;
            var objectValue = Portfolio.ChartsViewSettings.Commitment;
            if (objectValue != null)
            {
                colorPickerTop.SelectedColor = objectValue.BackgroundTopColor;
                colorPickerBottom.SelectedColor = objectValue.BackgroundBottomColor;
                colorPickerForeground.SelectedColor = objectValue.ForegroundColor;
                colorPickerNotes.SelectedColor = objectValue.NotesColor;
            }
        }

        public void SaveSettings()
        {
            // Same guards as LoadSettings, so with nothing to write into, the edited colors are
            // discarded without any error.
            if (Portfolio == null || Portfolio.ChartsViewSettings == null)
                return;
            var objectValue = Portfolio.ChartsViewSettings.Commitment;
            if (objectValue != null)
            {
                objectValue.BackgroundTopColor = colorPickerTop.SelectedColor;
                objectValue.BackgroundBottomColor = colorPickerBottom.SelectedColor;
                objectValue.ForegroundColor = colorPickerForeground.SelectedColor;
                objectValue.NotesColor = colorPickerNotes.SelectedColor;
            }
        }

        /// <summary>
        /// Labels go in column 1 and their pickers in column 2, rows 1 to 4 in top, bottom,
        /// foreground, notes order; sizes, positions and texts come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (QuickAlertsPanel));
            beeTableLayoutPanel1 = new beeTableLayoutPanel();
            labelTopColor = new Label();
            labelBottomColor = new Label();
            labelForegroundColor = new Label();
            labelNotesColor = new Label();
            panelEx1 = new PanelEx();
            colorPickerTop = new ColorPickerButton();
            colorPickerBottom = new ColorPickerButton();
            colorPickerForeground = new ColorPickerButton();
            colorPickerNotes = new ColorPickerButton();
            beeTableLayoutPanel1.SuspendLayout();
            panelEx1.SuspendLayout();
            SuspendLayout();
            beeTableLayoutPanel1.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(beeTableLayoutPanel1, "beeTableLayoutPanel1");
            beeTableLayoutPanel1.Controls.Add(labelTopColor, 1, 1);
            beeTableLayoutPanel1.Controls.Add(labelBottomColor, 1, 2);
            beeTableLayoutPanel1.Controls.Add(labelForegroundColor, 1, 3);
            beeTableLayoutPanel1.Controls.Add(labelNotesColor, 1, 4);
            beeTableLayoutPanel1.Controls.Add(colorPickerTop, 2, 1);
            beeTableLayoutPanel1.Controls.Add(colorPickerBottom, 2, 2);
            beeTableLayoutPanel1.Controls.Add(colorPickerForeground, 2, 3);
            beeTableLayoutPanel1.Controls.Add(colorPickerNotes, 2, 4);
            beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            componentResourceManager.ApplyResources(labelTopColor, "labelTopColor");
            labelTopColor.Name = "labelTopColor";
            componentResourceManager.ApplyResources(labelBottomColor, "labelBottomColor");
            labelBottomColor.Name = "labelBottomColor";
            componentResourceManager.ApplyResources(labelForegroundColor, "labelForegroundColor");
            labelForegroundColor.Name = "labelForegroundColor";
            componentResourceManager.ApplyResources(labelNotesColor, "labelNotesColor");
            labelNotesColor.Name = "labelNotesColor";
            panelEx1.CanvasColor = Color.Empty;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(beeTableLayoutPanel1);
            panelEx1.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(panelEx1, "panelEx1");
            panelEx1.Name = "panelEx1";
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            colorPickerTop.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(colorPickerTop, "colorPickerTop");
            colorPickerTop.Image = (Image) componentResourceManager.GetObject("colorPickerTop.Image");
            colorPickerTop.Name = "colorPickerTop";
            colorPickerTop.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorPickerTop.Style = eDotNetBarStyle.StyleManagerControlled;
            colorPickerBottom.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(colorPickerBottom, "colorPickerBottom");
            colorPickerBottom.Image = (Image) componentResourceManager.GetObject("colorPickerBottom.Image");
            colorPickerBottom.Name = "colorPickerBottom";
            colorPickerBottom.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorPickerBottom.Style = eDotNetBarStyle.StyleManagerControlled;
            colorPickerForeground.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(colorPickerForeground, "colorPickerForeground");
            colorPickerForeground.Image = (Image) componentResourceManager.GetObject("colorPickerForeground.Image");
            colorPickerForeground.Name = "colorPickerForeground";
            colorPickerForeground.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorPickerForeground.Style = eDotNetBarStyle.StyleManagerControlled;
            colorPickerNotes.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(colorPickerNotes, "colorPickerNotes");
            colorPickerNotes.Image = (Image) componentResourceManager.GetObject("colorPickerNotes.Image");
            colorPickerNotes.Name = "colorPickerNotes";
            colorPickerNotes.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorPickerNotes.Style = eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx1);
            Name = "ctlStrategiesQuickAlerts";
            beeTableLayoutPanel1.ResumeLayout(false);
            beeTableLayoutPanel1.PerformLayout();
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
