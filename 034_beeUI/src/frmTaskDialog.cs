/*
 * Builds a Metro-styled choice dialog with a title, a message, an optional image and one clickable
 * label per caller-supplied button text, and records which label was chosen. The constructor sizes
 * the table layout's rows from the button count and places each label. Frm_Shown then measures the
 * laid-out labels, grows their rows and fits the window to the screen. Clicks and number keys set
 * Result from the label's Tag and close the form. The mouse handlers share btnList to highlight
 * one label and reset the others, and DontShowAgain reads the checkbox after the dialog closes.
 */
#region "frmTaskDialog code"
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace beeUI
{
    public partial class frmTaskDialog : MetroForm
    {
        /// <summary>
        /// Set to 2 by the constructor and replaced by the clicked label's Tag (100 for the first
        /// button, 101 for the second, and so on), so 2 remains if the form closes without a
        /// choice.
        /// </summary>
        public int Result;
        private beeTableLayoutPanel tableLayoutPanel1;
        private LabelX lblMessage;
        private Nevron.UI.WinForm.Controls.NLineControl nLineControl1;
        private LabelX lblFooter;
        private CheckBoxX checkBoxX1;
        private PanelEx metroTabPanel1;
        private PictureBox pictureBox1;
        private Nevron.UI.WinForm.Controls.NLineControl nLineControl2;
        private IContainer components = null;

        /// <summary>
        /// Kept in the order of the buttons array: entry i sits in table row 3+i, has Tag 100+i and
        /// answers to number key i+1.
        /// </summary>
        private List<LabelX> btnList = new List<LabelX>();

        public bool DontShowAgain => checkBoxX1.Checked;

        public frmTaskDialog(string title, string message, string[] buttons, string iconPath = "", string footer = "", bool dontShowAgain = false, string footerSymbol = "")
        {
            InitializeComponent();
            DoubleBuffered = true;
            // Reading Handle creates the window handle if it does not exist yet, so the layout
            // changes below act on a created control.
            if (!IsHandleCreated) CreateHandle();
            var w = Handle;

            var iconFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "app.ico");
            if (File.Exists(iconFile)) Icon = new Icon(iconFile);

            // An empty iconPath uses the default dialog.png; a non-empty path that does not exist
            // leaves the picture empty.
            if (string.IsNullOrEmpty(iconPath))
            {
                var imageFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "dialog.png");
                if (File.Exists(imageFile)) pictureBox1.Image = Image.FromFile(imageFile);
            }
            else if (File.Exists(iconPath))
            {
                pictureBox1.Image = Image.FromFile(iconPath);
            }

            Text = title;
            lblMessage.Text = message;
            lblFooter.Text = footer;
            lblFooter.SymbolSet = eSymbolSet.Awesome;
            lblFooter.Symbol = footerSymbol;
            // The separator line above the footer is shown whenever there is footer text or a
            // checkbox to show.
            nLineControl2.Visible = !string.IsNullOrEmpty(footer) || dontShowAgain;

            // With null or empty buttons the constructor stops here, keeping the designer's row
            // layout and adding no clickable labels.
            Result = 2;
            if (buttons == null || buttons.Length < 1) return;

            TableLayoutPanel tp = tableLayoutPanel1;
            // Row order is close-button space, message, spacer, one row per button, a percent
            // filler, a separator and the footer. For example, 2 buttons give 8 rows: buttons in
            // rows 3 and 4, filler 5, separator 6, footer 7.
            tp.RowCount = 6 + buttons.Length;
            tp.RowStyles.Clear();
            tp.RowStyles.Add(new RowStyle(SizeType.Absolute, 16)); // X btn height
            tp.RowStyles.Add(new RowStyle(SizeType.Absolute, 54)); // Title label height
            tp.RowStyles.Add(new RowStyle(SizeType.Absolute, 16)); // sizing compensation
            for (int i = 0; i < buttons.Length; i++)
            {
                tp.RowStyles.Add(new RowStyle(SizeType.Absolute, 44)); // Button heights
            }
            tp.RowStyles.Add(new RowStyle(SizeType.Percent, 100)); // sizing compensation
            tp.RowStyles.Add(new RowStyle(SizeType.Absolute, 8)); // Checkbox height
            tp.RowStyles.Add(new RowStyle(SizeType.Absolute, 20)); // footer height
            // The picture starts in row 1 and spans the message, spacer, button and filler rows,
            // which is rows 1 to 5 for 2 buttons.
            tp.SetRowSpan(pictureBox1, 3 + buttons.Length);
            tp.SetCellPosition(nLineControl2, new TableLayoutPanelCellPosition(0, tp.RowCount - 2));
            tp.SetCellPosition(lblFooter, new TableLayoutPanelCellPosition(0, tp.RowCount - 1));

            // Tags start at 100 and increase by one per button; Btn_Click copies the Tag into
            // Result.
            int tabidx = 100;
            for (int i = 0; i < buttons.Length; i++)
            {
                // The fixed 408 width with AutoSize makes long text wrap and the label grow
                // taller, and Frm_Shown reads that height.
                var btn = new LabelX()
                {
                    Tag = tabidx++,
                    WordWrap = true,
                    Dock = DockStyle.Fill,
                    Cursor = Cursors.Hand,
                    ForeColor = metroTabPanel1.ColorScheme.ItemText,
                    BackColor = metroTabPanel1.ColorScheme.ItemBackground,
                    AntiAlias = true,
                    MinimumSize = new Size(408, 0),
                    MaximumSize = new Size(408, 0),
                    AutoSize = true,
                    PaddingRight = lblMessage.PaddingRight,
                    Text = buttons[i],
                };
                btn.Click += Btn_Click;
                btn.MouseEnter += LabelX1_MouseEnter;
                btn.MouseLeave += LabelX_MouseLeave;
                btn.MouseMove += LabelX_MouseMove;
                tp.Controls.Add(btn, 1, 3 + i);
                btnList.Add(btn);
            }

            checkBoxX1.Checked = false;
            // Swaps the footer and checkbox positions and spans, so the checkbox takes the footer
            // row. The emptied footer text makes Frm_Shown size that row through its checkbox
            // branch.
            if (dontShowAgain)
            {
                lblFooter.Visible = false;
                lblFooter.Text = "";
                checkBoxX1.Visible = true;
                var tmp1 = tableLayoutPanel1.GetCellPosition(lblFooter);
                var tmp2 = tableLayoutPanel1.GetCellPosition(checkBoxX1);
                var tmp3 = tableLayoutPanel1.GetColumnSpan(lblFooter);
                var tmp4 = tableLayoutPanel1.GetColumnSpan(checkBoxX1);
                tableLayoutPanel1.SetCellPosition(lblFooter, tmp2);
                tableLayoutPanel1.SetCellPosition(checkBoxX1, tmp1);
                tableLayoutPanel1.SetColumnSpan(lblFooter, tmp4);
                tableLayoutPanel1.SetColumnSpan(checkBoxX1, tmp3);
            }
        }

        #region Events

        /// <summary>
        /// Runs after the first layout, so the label heights are real. A button row grows only if
        /// its label plus 6 exceeds 44, and the message row only if its label plus 12 exceeds 54.
        /// </summary>
        private void Frm_Shown(object sender, EventArgs e)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                var button = btnList[i];
                if (button == null) continue;

                int height = button.Height + 6;
                if (height > 44) tableLayoutPanel1.RowStyles[3 + i].Height = height;
            }

            var sum = 54;
            var h = 12 + lblMessage.Height;
            if (h > sum)
            {
                sum = h;
                tableLayoutPanel1.RowStyles[1].Height = sum;
            }

            // Footer text gives a row of its label height plus 6, a visible checkbox gives a fixed
            // 28, and otherwise both the separator and footer rows collapse to 0.
            int footerHeight = 0;
            if (!string.IsNullOrEmpty(lblFooter.Text))
            {
                footerHeight = 6 + lblFooter.Height;
                tableLayoutPanel1.RowStyles[tableLayoutPanel1.RowCount - 2].Height = 8;
                tableLayoutPanel1.RowStyles[tableLayoutPanel1.RowCount - 1].Height = footerHeight;
            }
            else if (checkBoxX1.Visible)
            {
                footerHeight = 28;
                tableLayoutPanel1.RowStyles[tableLayoutPanel1.RowCount - 2].Height = 8;
                tableLayoutPanel1.RowStyles[tableLayoutPanel1.RowCount - 1].Height = footerHeight;
            }
            else
            {
                tableLayoutPanel1.RowStyles[tableLayoutPanel1.RowCount - 2].Height = 0;
                tableLayoutPanel1.RowStyles[tableLayoutPanel1.RowCount - 1].Height = 0;
            }

            // Calc client height
            int ClientHeight = 0;
            // Only Absolute rows are summed, so the percent filler adds nothing. For example, 2
            // buttons, a short message and no footer give 16+54+16+44+44 = 174, then 222 after the
            // 48 below.
            foreach (var rowStyle in tableLayoutPanel1.RowStyles)
            {
                if (((RowStyle)rowStyle).SizeType == SizeType.Absolute)
                    ClientHeight += (int)Math.Round(((RowStyle)rowStyle).Height, 0);
            }

            /**
             * Check screen size
             */
            ClientHeight += 48;

            // The height is capped at the working area of the screen under the form's location
            // minus 30; without a screen it stays uncapped.
            var screenHeight = int.MaxValue;
            var th = Screen.FromPoint(Location);
            if (th != null)
            {
                var workingArea = th.WorkingArea;
                screenHeight = workingArea.Height - 30;
            }

            ClientHeight = Math.Min(ClientHeight, screenHeight);

            /**
             * Set size and location
             */
            ClientSize = new Size(500, ClientHeight);
            // The width is fixed at 500, and the form is centred again because its height has just
            // changed.
            CenterToScreen();
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            // Shared by mouse clicks and ProcessCmdKey; the Tag is unboxed as the int set in the
            // constructor.
            if (!(sender is LabelX control)) return;
            Result = (int)control.Tag;
            Close();
        }

        /// <summary>
        /// Resets every other label to normal colours and gives the hovered one hot text, leaving
        /// its background as MouseEnter set it.
        /// </summary>
        private void LabelX_MouseMove(object sender, MouseEventArgs e)
        {
            foreach (LabelX b in btnList)
            {
                if (b == sender as LabelX) continue;

                b.BackColor = metroTabPanel1.ColorScheme.ItemBackground;
                b.ForeColor = metroTabPanel1.ColorScheme.ItemText;
            }
            // Pressed
            if (sender is LabelX)
                ((LabelX)sender).ForeColor = metroTabPanel1.ColorScheme.ItemHotText;
        }

        /// <summary>
        /// Returns every label to the normal scheme colours.
        /// </summary>
        private void LabelX_MouseLeave(object sender, EventArgs e)
        {
            foreach (LabelX b in btnList)
            {
                b.BackColor = metroTabPanel1.ColorScheme.ItemBackground;
                b.ForeColor = metroTabPanel1.ColorScheme.ItemText;
            }
        }

        /// <summary>
        /// Resets the other labels, then gives the entered label both the hot background and hot
        /// text.
        /// </summary>
        private void LabelX1_MouseEnter(object sender, EventArgs e)
        {
            foreach (LabelX b in btnList)
            {
                if (b == sender as LabelX) continue;

                b.BackColor = metroTabPanel1.ColorScheme.ItemBackground;
                b.ForeColor = metroTabPanel1.ColorScheme.ItemText;
            }

            if (sender is LabelX)
            {
                ((LabelX)sender).BackColor = metroTabPanel1.ColorScheme.ItemHotBackground;
                ((LabelX)sender).ForeColor = metroTabPanel1.ColorScheme.ItemHotText;
            }
        }

        /// <summary>
        /// Keys 1 to 9 on the top row or numpad map to indices 0 to 8, so pressing 2 chooses the
        /// second label and sets Result to 101. keyData carries modifier flags, so Shift, Ctrl or
        /// Alt with a digit matches neither range, and digits beyond the button count fall through
        /// to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            int index = -1;

            if (keyData >= Keys.D1 && keyData <= Keys.D9) index = (int)keyData - (int)Keys.D1;
            else if (keyData >= Keys.NumPad1 && keyData <= Keys.NumPad9) index = (int)keyData - (int)Keys.NumPad1;

            if (index >= 0 && index < btnList.Count)
            {
                Btn_Click(btnList[index], EventArgs.Empty);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Wired to the form, table, picture, message and footer, so moving the pointer off the
        /// labels clears any highlight.
        /// </summary>
        private void FrmTaskDialog_MouseMove(object sender, MouseEventArgs e)
        {
            foreach (LabelX lbl in btnList)
            {
                lbl.BackColor = metroTabPanel1.ColorScheme.ItemBackground;
                lbl.ForeColor = metroTabPanel1.ColorScheme.ItemText;
            }
        }

        /// <summary>
        /// Opens the link target from the footer's markup text with Process.Start.
        /// </summary>
        private void LinkHrefLabel_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            Process.Start(e.HRef);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout places the checkbox, separator and footer in rows 3, 4 and 5; when
        /// buttons are given, the constructor rebuilds the rows and moves the separator and footer
        /// to the last two.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTaskDialog));
            this.tableLayoutPanel1 = new beeTableLayoutPanel();
            this.pictureBox1 = new PictureBox();
            this.lblMessage = new LabelX();
            this.nLineControl1 = new Nevron.UI.WinForm.Controls.NLineControl();
            this.lblFooter = new LabelX();
            this.nLineControl2 = new Nevron.UI.WinForm.Controls.NLineControl();
            this.checkBoxX1 = new CheckBoxX();
            this.metroTabPanel1 = new PanelEx();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.metroTabPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMessage, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.nLineControl1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblFooter, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.nLineControl2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxX1, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.MouseMove += new MouseEventHandler(this.FrmTaskDialog_MouseMove);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new MouseEventHandler(this.FrmTaskDialog_MouseMove);
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.PaddingRight = 16;
            this.lblMessage.SymbolColor = Color.Empty;
            this.lblMessage.TextLineAlignment = StringAlignment.Near;
            this.lblMessage.WordWrap = true;
            this.lblMessage.MouseMove += new MouseEventHandler(this.FrmTaskDialog_MouseMove);
            // 
            // nLineControl1
            // 
            resources.ApplyResources(this.nLineControl1, "nLineControl1");
            this.nLineControl1.Name = "nLineControl1";
            // 
            // lblFooter
            // 
            resources.ApplyResources(this.lblFooter, "lblFooter");
            this.lblFooter.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblFooter, 2);
            this.lblFooter.Name = "lblFooter";
            this.lblFooter.TextLineAlignment = StringAlignment.Center;
            this.lblFooter.WordWrap = true;
            this.lblFooter.MarkupLinkClick += new MarkupLinkClickEventHandler(this.LinkHrefLabel_MarkupLinkClick);
            this.lblFooter.MouseMove += new MouseEventHandler(this.FrmTaskDialog_MouseMove);
            // 
            // nLineControl2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.nLineControl2, 2);
            resources.ApplyResources(this.nLineControl2, "nLineControl2");
            this.nLineControl2.Name = "nLineControl2";
            // 
            // checkBoxX1
            // 
            resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
            this.checkBoxX1.Name = "checkBoxX1";
            // 
            // metroTabPanel1
            // 
            this.metroTabPanel1.CanvasColor = SystemColors.Control;
            this.metroTabPanel1.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
            this.metroTabPanel1.Controls.Add(this.tableLayoutPanel1);
            this.metroTabPanel1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.metroTabPanel1, "metroTabPanel1");
            this.metroTabPanel1.Name = "metroTabPanel1";
            this.metroTabPanel1.ScrollBarAppearance = eScrollBarAppearance.ApplicationScroll;
            this.metroTabPanel1.Style.Alignment = StringAlignment.Center;
            this.metroTabPanel1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.metroTabPanel1.Style.Border = eBorderType.SingleLine;
            this.metroTabPanel1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.metroTabPanel1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.metroTabPanel1.Style.GradientAngle = 90;
            // 
            // frmTaskDialog
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.metroTabPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTaskDialog";
            this.Shown += new EventHandler(this.Frm_Shown);
            this.MouseMove += new MouseEventHandler(this.FrmTaskDialog_MouseMove);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.metroTabPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
#endregion
