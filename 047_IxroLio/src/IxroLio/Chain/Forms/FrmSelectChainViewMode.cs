/*
 * Shows a modal picker with two clickable panels: the left option panel chooses
 * ChainViewMode.Normal and the right content panel chooses ChainViewMode.Simple. A pick by click
 * or by the 1 or 2 key sets Result, sets DialogResult to OK and closes the form, while Escape
 * closes it with Cancel. Picks are ignored until a one-shot 250 ms timer, started on Shown, opens
 * the isReady gate. When the combo box's second entry is selected, the pick is also stored in
 * Iceberg.Chain.Mode. MouseEnter handlers tint the hovered panel with a colour blended from the
 * metro style and clear the other panel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using galdaLio.Strategies;
using beeSettings;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Chain.Resources;

namespace IxroLio.Chain.Forms {
    public class FrmSelectChainViewMode : MetroForm {
        /// <summary>
        /// The hover tint for whichever panel is under the pointer; it stays Transparent until the
        /// constructor replaces it with BlendColors of the style's canvas and base colours.
        /// </summary>
        private readonly Color highlightColor;

        /// <summary>
        /// Stays false until ReadyTimer_Tick; both pick handlers return with no effect while it is
        /// false, including when the 1 or 2 key reaches them, but Escape is not gated.
        /// </summary>
        private bool isReady;

        /// <summary>
        /// Backing field for Result; after construction only OptionPanel_Click and
        /// ContentPanel_Click change it.
        /// </summary>
        private ChainViewMode result;

        private beeTableLayoutPanel mainLayout;

        private ComboBoxEx cbChainPriceMode;

        private beeTableLayoutPanel contentLayout;

        private System.Windows.Forms.Panel optionPanel;

        private beeTableLayoutPanel optionLayout;

        private Timer readyTimer;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label titleLabel;

        private System.Windows.Forms.Label statusLabel;

        private System.Windows.Forms.Label noteLabel;

        private System.Windows.Forms.Panel contentPanel;

        private System.Windows.Forms.PictureBox rightIcon;

        private System.Windows.Forms.Label valueLabel;

        private System.Windows.Forms.Label captionLabel;

        private System.Windows.Forms.PictureBox leftIcon;

        public ChainViewMode Result
        {
            get
            {
                return result;
            }
            private set
            {
                result = value;
            }
        }

        public FrmSelectChainViewMode()
        {
            highlightColor = Color.Transparent;
            // Default Result for any close path that does not go through a pick handler. The two panels are
            // Normal (the traditional chain, ctlChain) and Simple (CtlSimpleChain, the grid); Ask, the 0
            // value, is the stored mode that opens this dialog.
            result = ChainViewMode.Normal;
            // Must run before any line below, because it creates every control the constructor
            // goes on to configure and wire.
            InitializeComponent();
            ctlComparison.PrepareControl<Control>(this, 984, 994);
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            _ = base.Handle;
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FrmMissingUnderlyingPrice.DecodeString(null, 215175388, 4), ctlChain.DecodeString(null, 1182288992, null, 2));
            // When the file is absent, the form keeps whatever icon it already has.
            if (File.Exists(iconPath))
            {
                base.Icon = new Icon(iconPath);
            }
            // Item order matters: index 1 is the entry that makes the pick handlers write the mode
            // to Iceberg.Chain.Mode. Index 0 is preselected, so a pick is not stored unless the
            // user changes the combo first.
            cbChainPriceMode.Items.Clear();
            cbChainPriceMode.Items.Add(ctlChain.GetChainString10());
            cbChainPriceMode.Items.Add(ctlChain.GetChainString02());
            cbChainPriceMode.SelectedIndex = 0;
            MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            Color canvasColor = metroColorGeneratorParameters.CanvasColor;
            metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            // Worked example: canvas (255,255,255,255) blended with base (255,0,120,215) averages
            // to 127.5, 187.5 and 235, so the tint is (255,128,188,235).
            highlightColor = BlendColors(canvasColor, metroColorGeneratorParameters.BaseColor);
            metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            // Only the red channel is tested. A white canvas (R=255) takes the first icon pair and
            // a black one (R=0) takes the second.
            if (metroColorGeneratorParameters.CanvasColor.R > 127)
            {
                leftIcon.Image = Images.LoadQuickBitmap();
                rightIcon.Image = Images.LoadWhatIfBitmap();
            }
            else
            {
                leftIcon.Image = Images.LoadChainBitmap();
                rightIcon.Image = Images.LoadComparisonBitmap();
            }
            // Every child of a panel routes to the same pick handler, because a click on a child
            // raises Click on that child and not on the panel beneath it.
            optionPanel.Click += OptionPanel_Click;
            optionLayout.Click += OptionPanel_Click;
            leftIcon.Click += OptionPanel_Click;
            statusLabel.Click += OptionPanel_Click;
            noteLabel.Click += OptionPanel_Click;
            contentPanel.Click += ContentPanel_Click;
            contentLayout.Click += ContentPanel_Click;
            rightIcon.Click += ContentPanel_Click;
            valueLabel.Click += ContentPanel_Click;
            captionLabel.Click += ContentPanel_Click;
            // Each child gets its own MouseEnter for the same reason. Each handler sets both
            // panels, so entering any part of one panel also clears the other panel's tint.
            optionPanel.MouseEnter += OptionPanel_MouseEnter;
            optionLayout.MouseEnter += OptionLayout_MouseEnter;
            leftIcon.MouseEnter += LeftIcon_MouseEnter;
            statusLabel.MouseEnter += StatusLabel_MouseEnter;
            noteLabel.MouseEnter += NoteLabel_MouseEnter;
            contentPanel.MouseEnter += ContentPanel_MouseEnter;
            contentLayout.MouseEnter += ContentLayout_MouseEnter;
            rightIcon.MouseEnter += RightIcon_MouseEnter;
            valueLabel.MouseEnter += ValueLabel_MouseEnter;
            captionLabel.MouseEnter += CaptionLabel_MouseEnter;
            // Leaving the form, or entering the combo or the title, clears both tints.
            base.MouseLeave += FrmSelectChainViewMode_MouseLeave;
            cbChainPriceMode.MouseEnter += CbChainPriceMode_MouseEnter;
            titleLabel.MouseEnter += TitleLabel_MouseEnter;
            base.Shown += FrmSelectChainViewMode_Shown;
            // KeyUp is also wired on the combo, so the shortcuts still work while the combo has
            // focus.
            base.KeyUp += FrmSelectChainViewMode_KeyUp;
            cbChainPriceMode.KeyUp += FrmSelectChainViewMode_KeyUp;
        }

        private void FrmSelectChainViewMode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            // All other keys fall through unhandled.
            switch (e.KeyCode)
            {
                case Keys.D1:
                case Keys.NumPad1:
                    e.Handled = true;
                    // A null sender is harmless because the handler never reads it; the isReady
                    // gate still applies.
                    OptionPanel_Click(null, EventArgs.Empty);
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    e.Handled = true;
                    ContentPanel_Click(null, EventArgs.Empty);
                    break;
                // Escape leaves Result at its initial Normal value; callers must check
                // DialogResult rather than Result alone.
                case Keys.Escape:
                    e.Handled = true;
                    base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    base.Close();
                    break;
            }
        }

        /// <summary>
        /// Averages each channel, alpha included, using Math.Round's default round-half-to-even
        /// rule. Two bytes sum to at most 510, so every result stays within 0 to 255.
        /// </summary>
        private static Color BlendColors(Color first, Color second)
        {
            int alpha = (int)Math.Round((first.A + second.A) / 2.0);
            int red = (int)Math.Round((first.R + second.R) / 2.0);
            int green = (int)Math.Round((first.G + second.G) / 2.0);
            int blue = (int)Math.Round((first.B + second.B) / 2.0);
            return Color.FromArgb(alpha, red, green, blue);
        }

        private void OptionPanel_Click(object sender, EventArgs e)
        {
            if (!isReady)
            {
                return;
            }
            Result = ChainViewMode.Normal;
            // Stores the enum's integer value, and only when the second combo entry is selected.
            if (cbChainPriceMode.SelectedIndex == 1)
            {
                Iceberg.Chain.Mode = (int)Result;
            }
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        private void ContentPanel_Click(object sender, EventArgs e)
        {
            if (!isReady)
            {
                return;
            }
            Result = ChainViewMode.Simple;
            // Same persistence rule as OptionPanel_Click, but with Simple.
            if (cbChainPriceMode.SelectedIndex == 1)
            {
                Iceberg.Chain.Mode = (int)Result;
            }
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        private void ReadyTimer_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes it one-shot, so isReady flips once for each time the
            // form is shown.
            readyTimer.Enabled = false;
            isReady = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the title, option panel, content panel and combo sit in rows 0,
        /// 2, 4 and 6 of mainLayout. Each panel holds a layout with an icon spanning four rows and
        /// two labels in column 1, rows 0 and 2. The strings passed to ApplyResources are the keys
        /// the resources are stored under, and several differ from the field names, so renaming a
        /// field must not change them. The timer's 250 ms interval sets the readiness delay.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectChainViewMode));
            mainLayout = new beeUI.beeTableLayoutPanel();
            titleLabel = new System.Windows.Forms.Label();
            cbChainPriceMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            optionPanel = new System.Windows.Forms.Panel();
            optionLayout = new beeUI.beeTableLayoutPanel();
            leftIcon = new System.Windows.Forms.PictureBox();
            statusLabel = new System.Windows.Forms.Label();
            noteLabel = new System.Windows.Forms.Label();
            contentPanel = new System.Windows.Forms.Panel();
            contentLayout = new beeUI.beeTableLayoutPanel();
            rightIcon = new System.Windows.Forms.PictureBox();
            valueLabel = new System.Windows.Forms.Label();
            captionLabel = new System.Windows.Forms.Label();
            readyTimer = new System.Windows.Forms.Timer();
            mainLayout.SuspendLayout();
            optionPanel.SuspendLayout();
            optionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)leftIcon).BeginInit();
            contentPanel.SuspendLayout();
            contentLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightIcon).BeginInit();
            SuspendLayout();
            mainLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(mainLayout, "ContentPanel");
            mainLayout.Controls.Add(titleLabel, 0, 0);
            mainLayout.Controls.Add(cbChainPriceMode, 0, 6);
            mainLayout.Controls.Add(optionPanel, 0, 2);
            mainLayout.Controls.Add(contentPanel, 0, 4);
            mainLayout.Name = "ContentPanel";
            resources.ApplyResources(titleLabel, "Label4");
            titleLabel.Name = "Label4";
            cbChainPriceMode.DisplayMember = FrmMissingUnderlyingPrice.DecodeString(null, 215177734, 7);
            resources.ApplyResources(cbChainPriceMode, "cbChainPriceMode");
            cbChainPriceMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbChainPriceMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbChainPriceMode.FormattingEnabled = true;
            cbChainPriceMode.Name = "cbChainPriceMode";
            cbChainPriceMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            optionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            optionPanel.Controls.Add(optionLayout);
            optionPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(optionPanel, "Panel2");
            optionPanel.Name = "Panel2";
            resources.ApplyResources(optionLayout, "tlpMain");
            optionLayout.Controls.Add(leftIcon, 0, 0);
            optionLayout.Controls.Add(statusLabel, 1, 0);
            optionLayout.Controls.Add(noteLabel, 1, 2);
            optionLayout.Cursor = System.Windows.Forms.Cursors.Hand;
            optionLayout.Name = "tlpMain";
            leftIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(leftIcon, "PictureBox1");
            leftIcon.Name = "PictureBox1";
            optionLayout.SetRowSpan(leftIcon, 4);
            leftIcon.TabStop = false;
            resources.ApplyResources(statusLabel, IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966057845, null, 1));
            statusLabel.Name = IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966057846, null, 2);
            resources.ApplyResources(noteLabel, IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966057795, null, 8));
            noteLabel.Name = IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966057801, null, 2);
            contentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            contentPanel.Controls.Add(contentLayout);
            contentPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(contentPanel, "Panel3");
            contentPanel.Name = "Panel3";
            resources.ApplyResources(contentLayout, "TableLayoutPanel1");
            contentLayout.Controls.Add(rightIcon, 0, 0);
            contentLayout.Controls.Add(valueLabel, 1, 0);
            contentLayout.Controls.Add(captionLabel, 1, 2);
            contentLayout.Cursor = System.Windows.Forms.Cursors.Hand;
            contentLayout.Name = "TableLayoutPanel1";
            rightIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(rightIcon, "PictureBox2");
            rightIcon.Name = "PictureBox2";
            contentLayout.SetRowSpan(rightIcon, 4);
            rightIcon.TabStop = false;
            resources.ApplyResources(valueLabel, "Label12");
            valueLabel.Name = "Label12";
            resources.ApplyResources(captionLabel, "Label11");
            captionLabel.Name = "Label11";
            readyTimer.Interval = 250;
            readyTimer.Tick += new System.EventHandler(ReadyTimer_Tick);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(mainLayout);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmChainViewMode";
            mainLayout.ResumeLayout(false);
            mainLayout.PerformLayout();
            optionPanel.ResumeLayout(false);
            optionLayout.ResumeLayout(false);
            optionLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)leftIcon).EndInit();
            contentPanel.ResumeLayout(false);
            contentLayout.ResumeLayout(false);
            contentLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)rightIcon).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// The five handlers from here through NoteLabel_MouseEnter are identical, so any change to
        /// the highlight must be made in all of them.
        /// </summary>
        private void OptionPanel_MouseEnter(object sender, EventArgs e)
        {
            optionPanel.BackColor = highlightColor;
            contentPanel.BackColor = Color.Transparent;
        }

        private void OptionLayout_MouseEnter(object sender, EventArgs e)
        {
            optionPanel.BackColor = highlightColor;
            contentPanel.BackColor = Color.Transparent;
        }

        private void LeftIcon_MouseEnter(object sender, EventArgs e)
        {
            optionPanel.BackColor = highlightColor;
            contentPanel.BackColor = Color.Transparent;
        }

        private void StatusLabel_MouseEnter(object sender, EventArgs e)
        {
            optionPanel.BackColor = highlightColor;
            contentPanel.BackColor = Color.Transparent;
        }

        private void NoteLabel_MouseEnter(object sender, EventArgs e)
        {
            optionPanel.BackColor = highlightColor;
            contentPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// This and the four handlers after it mirror the group above for the content panel.
        /// </summary>
        private void ContentPanel_MouseEnter(object sender, EventArgs e)
        {
            contentPanel.BackColor = highlightColor;
            optionPanel.BackColor = Color.Transparent;
        }

        private void ContentLayout_MouseEnter(object sender, EventArgs e)
        {
            contentPanel.BackColor = highlightColor;
            optionPanel.BackColor = Color.Transparent;
        }

        private void RightIcon_MouseEnter(object sender, EventArgs e)
        {
            contentPanel.BackColor = highlightColor;
            optionPanel.BackColor = Color.Transparent;
        }

        private void ValueLabel_MouseEnter(object sender, EventArgs e)
        {
            contentPanel.BackColor = highlightColor;
            optionPanel.BackColor = Color.Transparent;
        }

        private void CaptionLabel_MouseEnter(object sender, EventArgs e)
        {
            contentPanel.BackColor = highlightColor;
            optionPanel.BackColor = Color.Transparent;
        }

        private void FrmSelectChainViewMode_MouseLeave(object sender, EventArgs e)
        {
            optionPanel.BackColor = Color.Transparent;
            contentPanel.BackColor = Color.Transparent;
        }

        private void CbChainPriceMode_MouseEnter(object sender, EventArgs e)
        {
            optionPanel.BackColor = Color.Transparent;
            contentPanel.BackColor = Color.Transparent;
        }

        private void TitleLabel_MouseEnter(object sender, EventArgs e)
        {
            optionPanel.BackColor = Color.Transparent;
            contentPanel.BackColor = Color.Transparent;
        }

        private void FrmSelectChainViewMode_Shown(object sender, EventArgs e)
        {
            // Starting the timer here, not in the constructor, measures the 250 ms delay from when
            // the dialog first appears.
            readyTimer.Enabled = true;
        }
    }
}
