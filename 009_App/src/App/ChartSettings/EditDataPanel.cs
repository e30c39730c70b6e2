/*
 * Shows a multiline, scrollable text box for editing data inside a docked, framed panel. The
 * constructor fills the box, and callers read the edits from Content after calling RefreshContent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.ChartSettings
{
    /// <summary>
    ///     A UserControl to Edit Manual Data
    /// </summary>
    // ReSharper disable once InconsistentNaming
    internal sealed class EditDataPanel : UserControl
    {
        #region Public members

        /// <summary>
        /// Stays null until RefreshContent runs, and goes stale whenever the user types again.
        /// </summary>
        public string Content;

        internal static char[] DelimiterChars;

        private miraFen.Resources.frmEditData_it.ControlHolder controls = new miraFen.Resources.frmEditData_it.ControlHolder();

        #endregion Public members

        #region Constructors

        public EditDataPanel(string text)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the text box.
            controls.DataTextBox.Text = text;
        }

        #endregion Constructors

        #region Public methods

        public void RefreshContent()
        {
            Content = controls.DataTextBox.Text;
        }

        #endregion Public methods

        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (controls.Components != null)
                    controls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected methods

        /// <summary>
        /// The 8-pixel outer rows and columns frame the text box, which sits in the middle cell (1,
        /// 1).
        /// </summary>
        private void InitializeComponent()
        {
            controls.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            controls.TableLayout = new beeUI.beeTableLayoutPanel();
            controls.DataTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            controls.ContentPanel.SuspendLayout();
            controls.TableLayout.SuspendLayout();
            SuspendLayout();
            //
            // panel
            //
            controls.ContentPanel.CanvasColor = System.Drawing.Color.Empty;
            controls.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controls.ContentPanel.Controls.Add(controls.TableLayout);
            controls.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            controls.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            controls.ContentPanel.Location = new System.Drawing.Point(0, 0);
            controls.ContentPanel.Name = miraFen.Resources.frmSelectChartGroup.DecodeString(1486569373, 4, 3L);
            controls.ContentPanel.Size = new System.Drawing.Size(454, 394);
            controls.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            controls.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            controls.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Sunken;
            controls.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            controls.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            controls.ContentPanel.Style.GradientAngle = 90;
            controls.ContentPanel.TabIndex = 0;
            //
            // table
            //
            controls.TableLayout.ColumnCount = 3;
            controls.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            controls.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            controls.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            controls.TableLayout.Controls.Add(controls.DataTextBox, 1, 1);
            controls.TableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            controls.TableLayout.Location = new System.Drawing.Point(0, 0);
            controls.TableLayout.Name = NameKeyFormatter.DecodeString(2, 2043297616, null, 12L);
            controls.TableLayout.RowCount = 3;
            controls.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            controls.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            controls.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            controls.TableLayout.Size = new System.Drawing.Size(454, 394);
            controls.TableLayout.TabIndex = 0;
            //
            // txtData
            //
            controls.DataTextBox.Border.Class = ChartTextStyle.DecodeString('î', 6, 226595104);
            controls.DataTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            controls.DataTextBox.Dock = DockStyle.Fill;
            controls.DataTextBox.Location = new System.Drawing.Point(11, 11);
            controls.DataTextBox.Multiline = true;
            controls.DataTextBox.Name = miraFen.Resources.frmSelectChartGroup.DecodeString(1486569346, 7, 2L);
            controls.DataTextBox.PreventEnterBeep = true;
            controls.DataTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            controls.DataTextBox.Size = new System.Drawing.Size(432, 372);
            controls.DataTextBox.TabIndex = 0;
            //
            // ctlEditData
            //
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controls.ContentPanel);
            DoubleBuffered = true;
            Font = new Font(miraFen.Resources.frmSelectChartGroup.DecodeString(1486569352, 3, 14L), 9F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            Margin = new Padding(4, 3, 4, 3);
            Name = PriceStyleTpoPanel.DecodeString(typeof (MessageReader.Entry), 1835816305, 19, 1);
            Size = new System.Drawing.Size(454, 394);
            controls.ContentPanel.ResumeLayout(false);
            controls.TableLayout.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
