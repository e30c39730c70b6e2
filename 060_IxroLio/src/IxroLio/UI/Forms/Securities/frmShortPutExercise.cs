/*
 * Shows two sets of position figures side by side, a "blue" set from the standard position and a
 * "red" set from the optimized one, and lets the user choose one by clicking either of two label
 * pairs. The constructor fills and colours the figure labels before the form is shown. Hover
 * handlers highlight the pair under the pointer, and any other control clears it. Clicking a pair
 * sets Result to 100 (blue) or 101 (red) and closes the form, so callers read Result after it
 * closes.
 */
using DevComponents.DotNetBar.Metro;
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using calneVo;
using App.OptionStrategyEditors;
using IxroLio.UI.Controls.Parts;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmShortPutExercise : MetroForm
    {
        public frmShortPutExercise(TShortPutExercisePosition standard, TShortPutExercisePosition optimized, string currencySymbol)
        {
            colorForNegativeOrPositive = DividendsEditor.ChooseColor('\u022E', 609);
            textColorForNotDecided = UnderlyingEditorControl.GetStatusColor(215, 142);
            // Result starts at 100, so closing the form without clicking either pair gives the
            // same result as the blue choice.
            Result = 100;
            InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "app.ico");
            // If the icon file is missing, the form keeps its default icon instead of failing.
            if (File.Exists(iconPath)) Icon = new Icon(iconPath);
            var bg = StyleManager.MetroColorGeneratorParameters;
            // The style manager's base colour becomes the hover highlight used by both mouse-enter
            // handlers.
            colorForDecision = bg.BaseColor;
            bg = StyleManager.MetroColorGeneratorParameters;
            if (IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.GetColorLuminance(bg.CanvasColor, 687, 713) > 127)
            {
                textColorForNotDecided = CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(70, '\f');
                colorForNegativeOrPositive = GlobalEvents.PickStatusColor(131, '\u00CF');
            }
            // When either position is null, its labels keep the text and colour set by
            // InitializeComponent.
            if (standard != null)
            {
                tsTxtBlueQuantity.Text = standard.underlyingQuantity.ToString();
                tsTxtBlueExposure.Text = standard.underlyingExposure.ToCurrencyString(currencySymbol);
                tsTxtBlueRealized.Text = standard.realized.ToCurrencyString(currencySymbol);
                tsTxtBlueNow.Text = standard.atNow.ToCurrencyString(currencySymbol);

                // Only strictly positive values get textColorForNotDecided; zero and negatives
                // share colorForNegativeOrPositive. For example, a realized value of 0 and one of
                // -250 are coloured alike.
                tsTxtBlueQuantity.ForeColor = standard.underlyingQuantity > 0 ? textColorForNotDecided : colorForNegativeOrPositive;
                tsTxtBlueExposure.ForeColor = standard.underlyingExposure > 0 ? textColorForNotDecided : colorForNegativeOrPositive;
                tsTxtBlueRealized.ForeColor = standard.realized > 0 ? textColorForNotDecided : colorForNegativeOrPositive;
                tsTxtBlueNow.ForeColor = standard.atNow > 0 ? textColorForNotDecided : colorForNegativeOrPositive;
            }

            if (optimized != null)
            {
                tsTxtRedQuantity.Text = optimized.underlyingQuantity.ToString();
                tsTxtRedExposure.Text = optimized.underlyingExposure.ToCurrencyString(currencySymbol);
                tsTxtRedRealized.Text = optimized.realized.ToCurrencyString(currencySymbol);
                tsTxtRedNow.Text = optimized.atNow.ToCurrencyString(currencySymbol);

                tsTxtRedQuantity.ForeColor = optimized.underlyingQuantity > 0 ? textColorForNotDecided : colorForNegativeOrPositive;
                tsTxtRedExposure.ForeColor = optimized.underlyingExposure > 0 ? textColorForNotDecided : colorForNegativeOrPositive;
                tsTxtRedRealized.ForeColor = optimized.realized > 0 ? textColorForNotDecided : colorForNegativeOrPositive;
                tsTxtRedNow.ForeColor = optimized.atNow > 0 ? textColorForNotDecided : colorForNegativeOrPositive;
            }
        }

        /// <summary>
        /// Returns the result from the dialog box
        /// </summary>
        public int Result
        {
            get;
            private set;
        }

        /// <summary>
        /// lblBottom and lblYesNow together form the blue pair; both call BtnYes_Click, so both are
        /// highlighted together.
        /// </summary>
        private void mouseEnterBlueLabelX(object sender, EventArgs e)
        {
            lblBottom.ForeColor = colorForDecision;
            lblYesNow.ForeColor = lblBottom.ForeColor;
        }

        /// <summary>
        /// lblYes and lblNoNow form the red pair; both call lblYes_Click.
        /// </summary>
        private void mouseEnterRedLabelX(object sender, EventArgs e)
        {
            lblYes.ForeColor = colorForDecision;
            lblNoNow.ForeColor = lblYes.ForeColor;
        }

        private void mouseExitBlueLabelX(object sender, EventArgs e)
        {
            // Color.Empty removes the explicit colour, so the label falls back to its default
            // styling.
            lblBottom.ForeColor = Color.Empty;
            lblYesNow.ForeColor = Color.Empty;
        }

        private void mouseExitRedLabelX(object sender, EventArgs e)
        {
            lblYes.ForeColor = Color.Empty;
            lblNoNow.ForeColor = Color.Empty;
        }

        /// <summary>
        /// This handler is attached to MouseEnter on every control except the separator line and
        /// the clickable labels, and to the form's MouseLeave. Moving onto any other area therefore
        /// clears highlights on both pairs.
        /// </summary>
        private void mourseExitFrom(object sender, EventArgs e)
        {
            lblBottom.ForeColor = Color.Empty;
            lblYesNow.ForeColor = Color.Empty;
            lblYes.ForeColor = Color.Empty;
            lblNoNow.ForeColor = Color.Empty;
        }

        private void BtnYes_Click(object sender, EventArgs e)
        {
            // 100 marks the blue choice, which is also the initial value.
            Result = 100;
            Close();
        }

        private void lblYes_Click(object sender, EventArgs e)
        {
            // 101 marks the red choice; it is set only here.
            Result = 101;
            Close();
        }

        private void frmGreativeChaos_Shown(object sender, EventArgs e)
        {
            // Sets a minimum size after the form is first shown and keeps larger dimensions. For
            // example, 500×460 becomes 570×460.
            int width = Math.Max(Width, 570);
            int height = Math.Max(Height, 440);
            Size = new Size(width, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShortPutExercise));
            tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            lblMessage = new System.Windows.Forms.Label();
            lblBottom = new DevComponents.DotNetBar.LabelX();
            lblYes = new DevComponents.DotNetBar.LabelX();
            lblTopQuantity = new System.Windows.Forms.Label();
            lblTopExposure = new System.Windows.Forms.Label();
            tsTxtBlueQuantity = new System.Windows.Forms.Label();
            tsTxtBlueExposure = new System.Windows.Forms.Label();
            lblNo = new System.Windows.Forms.Label();
            lblNoExposure = new System.Windows.Forms.Label();
            tsTxtRedQuantity = new System.Windows.Forms.Label();
            tsTxtRedExposure = new System.Windows.Forms.Label();
            lblTopRealized = new System.Windows.Forms.Label();
            tsTxtBlueRealized = new System.Windows.Forms.Label();
            lblNoRealized = new System.Windows.Forms.Label();
            tsTxtRedRealized = new System.Windows.Forms.Label();
            lblTopNow = new System.Windows.Forms.Label();
            lblNoAtNow = new System.Windows.Forms.Label();
            tsTxtBlueNow = new System.Windows.Forms.Label();
            tsTxtRedNow = new System.Windows.Forms.Label();
            lblSeperatorLine = new DevComponents.DotNetBar.Controls.Line();
            lblYesNow = new DevComponents.DotNetBar.LabelX();
            lblNoNow = new DevComponents.DotNetBar.LabelX();
            panelEx = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panelEx.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = DividendsEditor.ChooseColor('\u0093', 223);
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(pictureBox1, 1, 1);
            tableLayoutPanel1.Controls.Add(lblMessage, 3, 1);
            tableLayoutPanel1.Controls.Add(lblBottom, 3, 3);
            tableLayoutPanel1.Controls.Add(lblYes, 3, 9);
            tableLayoutPanel1.Controls.Add(lblTopQuantity, 3, 4);
            tableLayoutPanel1.Controls.Add(lblTopExposure, 3, 5);
            tableLayoutPanel1.Controls.Add(tsTxtBlueQuantity, 4, 4);
            tableLayoutPanel1.Controls.Add(tsTxtBlueExposure, 4, 5);
            tableLayoutPanel1.Controls.Add(lblNo, 3, 10);
            tableLayoutPanel1.Controls.Add(lblNoExposure, 3, 11);
            tableLayoutPanel1.Controls.Add(tsTxtRedQuantity, 4, 10);
            tableLayoutPanel1.Controls.Add(tsTxtRedExposure, 4, 11);
            tableLayoutPanel1.Controls.Add(lblTopRealized, 3, 7);
            tableLayoutPanel1.Controls.Add(tsTxtBlueRealized, 4, 7);
            tableLayoutPanel1.Controls.Add(lblNoRealized, 3, 13);
            tableLayoutPanel1.Controls.Add(tsTxtRedRealized, 4, 13);
            tableLayoutPanel1.Controls.Add(lblTopNow, 3, 6);
            tableLayoutPanel1.Controls.Add(lblNoAtNow, 3, 12);
            tableLayoutPanel1.Controls.Add(tsTxtBlueNow, 4, 6);
            tableLayoutPanel1.Controls.Add(tsTxtRedNow, 4, 12);
            tableLayoutPanel1.Controls.Add(lblSeperatorLine, 3, 2);
            tableLayoutPanel1.Controls.Add(lblYesNow, 1, 3);
            tableLayoutPanel1.Controls.Add(lblNoNow, 1, 9);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Image = Properties.Resources.LocalizedBitmap();
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            pictureBox1.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblMessage
            // 
            resources.ApplyResources(lblMessage, "lblMessage");
            tableLayoutPanel1.SetColumnSpan(lblMessage, 2);
            lblMessage.Name = "lblMessage";
            lblMessage.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblBottom
            // 
            lblBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tableLayoutPanel1.SetColumnSpan(lblBottom, 2);
            lblBottom.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(lblBottom, "lblBottom");
            lblBottom.Name = "lblBottom";
            lblBottom.Style = eDotNetBarStyle.StyleManagerControlled;
            lblBottom.Click += new EventHandler(BtnYes_Click);
            lblBottom.MouseEnter += new EventHandler(mouseEnterBlueLabelX);
            lblBottom.MouseLeave += new EventHandler(mouseExitBlueLabelX);
            // 
            // lblYes
            // 
            lblYes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tableLayoutPanel1.SetColumnSpan(lblYes, 2);
            lblYes.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(lblYes, "lblYes");
            lblYes.Name = "lblYes";
            lblYes.Style = eDotNetBarStyle.StyleManagerControlled;
            lblYes.Click += new EventHandler(lblYes_Click);
            lblYes.MouseEnter += new EventHandler(mouseEnterRedLabelX);
            lblYes.MouseLeave += new EventHandler(mouseExitRedLabelX);
            // 
            // lblTopQuantity
            // 
            resources.ApplyResources(lblTopQuantity, "lblTopQuantity");
            lblTopQuantity.Name = "lblTopQuantity";
            lblTopQuantity.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblTopExposure
            // 
            resources.ApplyResources(lblTopExposure, "lblTopExposure");
            lblTopExposure.Name = "lblTopExposure";
            lblTopExposure.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // tsTxtBlueQuantity
            // 
            resources.ApplyResources(tsTxtBlueQuantity, "tsTxtBlueQuantity");
            tsTxtBlueQuantity.Name = "tsTxtBlueQuantity";
            tsTxtBlueQuantity.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // tsTxtBlueExposure
            // 
            resources.ApplyResources(tsTxtBlueExposure, "tsTxtBlueExposure");
            tsTxtBlueExposure.Name = "tsTxtBlueExposure";
            tsTxtBlueExposure.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblNo
            // 
            resources.ApplyResources(lblNo, "lblNo");
            lblNo.Name = "lblNo";
            lblNo.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblNoExposure
            // 
            resources.ApplyResources(lblNoExposure, "lblNoExposure");
            lblNoExposure.Name = "lblNoExposure";
            lblNoExposure.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // tsTxtRedQuantity
            // 
            resources.ApplyResources(tsTxtRedQuantity, "tsTxtRedQuantity");
            tsTxtRedQuantity.Name = "tsTxtRedQuantity";
            tsTxtRedQuantity.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // tsTxtRedExposure
            // 
            resources.ApplyResources(tsTxtRedExposure, "tsTxtRedExposure");
            tsTxtRedExposure.Name = "tsTxtRedExposure";
            tsTxtRedExposure.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblTopRealized
            // 
            resources.ApplyResources(lblTopRealized, "lblTopRealized");
            lblTopRealized.Name = "lblTopRealized";
            lblTopRealized.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // tsTxtBlueRealized
            // 
            resources.ApplyResources(tsTxtBlueRealized, "tsTxtBlueRealized");
            tsTxtBlueRealized.Name = "tsTxtBlueRealized";
            tsTxtBlueRealized.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblNoRealized
            // 
            resources.ApplyResources(lblNoRealized, "lblNoRealized");
            lblNoRealized.Name = "lblNoRealized";
            lblNoRealized.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // tsTxtRedRealized
            // 
            resources.ApplyResources(tsTxtRedRealized, "tsTxtRedRealized");
            tsTxtRedRealized.Name = "tsTxtRedRealized";
            tsTxtRedRealized.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblTopNow
            // 
            resources.ApplyResources(lblTopNow, "lblTopNow");
            lblTopNow.Name = "lblTopNow";
            lblTopNow.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblNoAtNow
            // 
            resources.ApplyResources(lblNoAtNow, "lblNoAtNow");
            lblNoAtNow.Name = "lblNoAtNow";
            lblNoAtNow.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // tsTxtBlueNow
            // 
            resources.ApplyResources(tsTxtBlueNow, "tsTxtBlueNow");
            tsTxtBlueNow.Name = "tsTxtBlueNow";
            tsTxtBlueNow.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // tsTxtRedNow
            // 
            resources.ApplyResources(tsTxtRedNow, "tsTxtRedNow");
            tsTxtRedNow.Name = "tsTxtRedNow";
            tsTxtRedNow.MouseEnter += new EventHandler(mourseExitFrom);
            // 
            // lblSeperatorLine
            // 
            tableLayoutPanel1.SetColumnSpan(lblSeperatorLine, 2);
            resources.ApplyResources(lblSeperatorLine, "lblSeperatorLine");
            lblSeperatorLine.Name = "lblSeperatorLine";
            // 
            // lblYesNow
            // 
            lblYesNow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tableLayoutPanel1.SetColumnSpan(lblYesNow, 2);
            lblYesNow.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(lblYesNow, "lblYesNow");
            lblYesNow.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            lblYesNow.Name = "lblYesNow";
            lblYesNow.Symbol = "";
            lblYesNow.Click += new EventHandler(BtnYes_Click);
            lblYesNow.MouseEnter += new EventHandler(mouseEnterBlueLabelX);
            lblYesNow.MouseLeave += new EventHandler(mouseExitBlueLabelX);
            // 
            // lblNoNow
            // 
            lblNoNow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tableLayoutPanel1.SetColumnSpan(lblNoNow, 2);
            lblNoNow.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(lblNoNow, "lblNoNow");
            lblNoNow.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            lblNoNow.Name = "lblNoNow";
            lblNoNow.Symbol = "";
            lblNoNow.TextAlignment = StringAlignment.Far;
            lblNoNow.Click += new EventHandler(lblYes_Click);
            lblNoNow.MouseEnter += new EventHandler(mouseEnterRedLabelX);
            lblNoNow.MouseLeave += new EventHandler(mouseExitRedLabelX);
            // 
            // panelEx
            // 
            panelEx.CanvasColor = Color.Empty;
            panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add(tableLayoutPanel1);
            panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx, "panelEx");
            panelEx.Name = "panelEx";
            panelEx.Style.Alignment = StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx.Style.Border = eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            // 
            // frmShortPutExercise
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmShortPutExercise";
            Shown += new EventHandler(frmGreativeChaos_Shown);
            MouseLeave += new EventHandler(mourseExitFrom);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panelEx.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Holds designer components that are released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private readonly System.Drawing.Color colorForNegativeOrPositive;
        /// <summary>
        /// Colours strictly positive figures on both sides.
        /// </summary>
        private Color textColorForNotDecided;
        /// <summary>
        /// Hover colour shared by both clickable pairs, taken from the style manager at
        /// construction.
        /// </summary>
        private Color colorForDecision;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblMessage;
        private DevComponents.DotNetBar.LabelX lblBottom;
        private DevComponents.DotNetBar.LabelX lblYes;
        private System.Windows.Forms.Label lblTopQuantity;
        private System.Windows.Forms.Label lblTopExposure;
        private System.Windows.Forms.Label tsTxtBlueQuantity;
        private System.Windows.Forms.Label tsTxtBlueExposure;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label lblNoExposure;
        private System.Windows.Forms.Label tsTxtRedQuantity;
        private System.Windows.Forms.Label tsTxtRedExposure;
        private System.Windows.Forms.Label lblTopRealized;
        private System.Windows.Forms.Label tsTxtBlueRealized;
        private System.Windows.Forms.Label lblNoRealized;
        private System.Windows.Forms.Label tsTxtRedRealized;
        private System.Windows.Forms.Label lblTopNow;
        private System.Windows.Forms.Label lblNoAtNow;
        private System.Windows.Forms.Label tsTxtBlueNow;
        private System.Windows.Forms.Label tsTxtRedNow;
        private DevComponents.DotNetBar.Controls.Line lblSeperatorLine;
        private DevComponents.DotNetBar.LabelX lblYesNow;
        private DevComponents.DotNetBar.LabelX lblNoNow;
        private DevComponents.DotNetBar.PanelEx panelEx;
    }
}
