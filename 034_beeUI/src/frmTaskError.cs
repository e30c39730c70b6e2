/*
 * A fixed-size, always-on-top error dialog shows a caller-supplied title and message with a single
 * OK button. The constructor builds the controls, adds an icon and a picture from an Images folder
 * beside the executable when those files exist, and sets the texts. When the form is first shown,
 * the message row is resized to fit the wrapped text and the window is recentred. Enter, Escape
 * and the button all close the form the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace beeUI
{
    public partial class frmTaskError : MetroForm
    {
        private IContainer components = null;
        private beeTableLayoutPanel tableLayoutPanel;
        private PanelEx panelEx;
        private PictureBox pictureBox;
        private LabelX labelMessage;
        private ButtonX buttonClose;

        public frmTaskError(string title, string message)
        {
            InitializeComponent();

            // Makes sure the native window exists before the icon and texts are applied.
            this.CreateControl();
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            IntPtr handle = this.Handle;

            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "TaskError.ico");
            // If a file is missing, the default form icon or an empty picture box stays.
            if (File.Exists(path))
            {
                base.Icon = new System.Drawing.Icon(path);
            }

            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "TaskError.png");
            if (File.Exists(path))
            {
                pictureBox.Image = Image.FromFile(path);
            }

            // This size is provisional; the Shown handler replaces it once the text height is
            // known.
            this.Size = new Size(480, 143);
            this.Text = title;
            labelMessage.Text = message;
            base.TopMost = true;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmTaskError_Shown(object sender, EventArgs e)
        {
            // The row height is the label height plus 12, but never less than 54. For example, a
            // label of 30 gives 54 and a 143-pixel window, while 100 gives 112 and a 201-pixel
            // window.
            int num = 54;
            int num2 = 12 + labelMessage.PreferredSize.Height;
            if (num2 < num)
            {
                num2 = num;
            }
            // With no screen found, the height is not capped; otherwise it stays 150 pixels below
            // the screen height.
            int num3 = int.MaxValue;
            Screen screen = Screen.FromControl(this);
            if (screen != null)
            {
                Rectangle bounds = screen.Bounds;
                num3 = bounds.Height - 150;
            }
            num2 = Math.Min(num2, num3);
            // Row 1 holds the picture and the message label.
            tableLayoutPanel.RowStyles[1].Height = num2;
            this.Size = new Size(500, 89 + num2);
            this.CenterToScreen();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                this.buttonClose_Click(this, default(EventArgs));
                return true;
            }
            if (keyData == Keys.Escape)
            {
                this.buttonClose_Click(this, default(EventArgs));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanel = new beeTableLayoutPanel();
            pictureBox = new PictureBox();
            labelMessage = new LabelX();
            buttonClose = new ButtonX();
            panelEx = new PanelEx();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)pictureBox).BeginInit();
            panelEx.SuspendLayout();
            SuspendLayout();
            tableLayoutPanel.BackColor = Color.Transparent;
            tableLayoutPanel.ColumnCount = 5;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 54f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 54f));
            tableLayoutPanel.Controls.Add(pictureBox, 0, 1);
            tableLayoutPanel.Controls.Add(labelMessage, 1, 1);
            tableLayoutPanel.Controls.Add(buttonClose, 2, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel1";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 54f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.Size = new Size(480, 135);
            tableLayoutPanel.TabIndex = 0;
            pictureBox.Location = new Point(3, 56);
            pictureBox.Name = "pictureBox1";
            pictureBox.Size = new Size(48, 48);
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox.TabIndex = 1;
            pictureBox.TabStop = false;
            labelMessage.AutoSize = true;
            labelMessage.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(labelMessage, 3);
            labelMessage.Dock = DockStyle.Fill;
            labelMessage.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelMessage.Location = new Point(57, 56);
            labelMessage.MaximumSize = new Size(354, 0);
            labelMessage.MinimumSize = new Size(354, 0);
            labelMessage.Name = "labelX1";
            labelMessage.PaddingLeft = 16;
            labelMessage.SingleLineColor = SystemColors.ControlDark;
            labelMessage.Size = new Size(354, 40);
            labelMessage.TabIndex = 2;
            labelMessage.Text = "labelX1";
            labelMessage.TextAlignment = StringAlignment.Center;
            labelMessage.WordWrap = true;
            buttonClose.AccessibleRole = AccessibleRole.PushButton;
            buttonClose.Dock = DockStyle.Fill;
            buttonClose.Location = new Point(193, 110);
            buttonClose.Name = "buttonX1";
            buttonClose.Size = new Size(94, 22);
            buttonClose.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonClose.TabIndex = 3;
            buttonClose.Text = "OK";
            buttonClose.Click += new EventHandler(buttonClose_Click);
            panelEx.CanvasColor = SystemColors.Control;
            panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add(tableLayoutPanel);
            panelEx.DisabledBackColor = Color.Empty;
            panelEx.Dock = DockStyle.Fill;
            panelEx.Location = new Point(0, 0);
            panelEx.Name = "panelEx1";
            panelEx.Size = new Size(480, 135);
            panelEx.Style.Alignment = StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx.Style.Border = eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            panelEx.TabIndex = 3;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(480, 135);
            base.Controls.Add(panelEx);
            DoubleBuffered = true;
            Font = new Font("消融au措8", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmTaskError";
            base.StartPosition = FormStartPosition.CenterScreen;
            Text = "frmProgress";
            base.Shown += new EventHandler(frmTaskError_Shown);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)pictureBox).EndInit();
            panelEx.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Holds two values and a timestamp as plain fields with no behaviour of its own.
        /// </summary>
        internal sealed class Sample
        {
            internal double First;

            internal double Second;

            internal DateTime Time;
        }

        internal sealed class ControlHolder
        {
            internal Label Label;

            internal ButtonX FirstButton;

            internal ButtonX SecondButton;

            internal PanelEx Panel;
        }
    }
}
