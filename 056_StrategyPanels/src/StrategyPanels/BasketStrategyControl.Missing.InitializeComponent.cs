// Out with BasketStrategyControl: its InitializeComponent,
// which no file holds, written from the fields BasketStrategyControl.Designer.cs declares and the pieces use: the
// caption lblMode and the five mode boxes (radio-style, each raising InquirySender, as StrategySettingsPanel3.2's boxes
// raise theirs) one per row of _optionsLayoutPanel (one RowStyle per row, which the constructor sets to zero height to
// hide the imbalances box), and trgLayout below them, whose cell 0,0 SetViewMode fills with the selected view.
// Plain layout only: the captions are in the resource set, which is not in the source, so no text is set here.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace StrategyPanels
{
    internal sealed partial class BasketStrategyControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._optionsLayoutPanel = new TableLayoutPanel();
            this.lblMode = new Label();
            this.chkBasketTrades = new CheckBoxX();
            this.chkImbalances = new CheckBoxX();
            this.chkStats = new CheckBoxX();
            this.chkLegs = new CheckBoxX();
            this.chkTrades = new CheckBoxX();
            this.trgLayout = new TableLayoutPanel();
            this._optionsLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            this._optionsLayoutPanel.BackColor = Color.Transparent;
            this._optionsLayoutPanel.ColumnCount = 2;
            this._optionsLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this._optionsLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._optionsLayoutPanel.RowCount = 6;
            for (int row = 0; row < 5; row++)
            {
                this._optionsLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            }
            this._optionsLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._optionsLayoutPanel.Controls.Add(this.lblMode, 0, 0);
            this._optionsLayoutPanel.Controls.Add(this.chkBasketTrades, 1, 0);
            this._optionsLayoutPanel.Controls.Add(this.chkImbalances, 1, 1);
            this._optionsLayoutPanel.Controls.Add(this.chkStats, 1, 2);
            this._optionsLayoutPanel.Controls.Add(this.chkLegs, 1, 3);
            this._optionsLayoutPanel.Controls.Add(this.chkTrades, 1, 4);
            this._optionsLayoutPanel.Controls.Add(this.trgLayout, 0, 5);
            this._optionsLayoutPanel.SetColumnSpan(this.trgLayout, 2);
            this._optionsLayoutPanel.Dock = DockStyle.Fill;
            this._optionsLayoutPanel.Name = "_optionsLayoutPanel";
            this.lblMode.AutoSize = true;
            this.lblMode.Name = "lblMode";
            InitializeModeBox(this.chkBasketTrades, "chkBasketTrades");
            InitializeModeBox(this.chkImbalances, "chkImbalances");
            InitializeModeBox(this.chkStats, "chkStats");
            InitializeModeBox(this.chkLegs, "chkLegs");
            InitializeModeBox(this.chkTrades, "chkTrades");
            this.trgLayout.ColumnCount = 1;
            this.trgLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.trgLayout.RowCount = 1;
            this.trgLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.trgLayout.Dock = DockStyle.Fill;
            this.trgLayout.Name = "trgLayout";
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._optionsLayoutPanel);
            this.Name = "BasketStrategyControl";
            this._optionsLayoutPanel.ResumeLayout(false);
            this._optionsLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private void InitializeModeBox(CheckBoxX box, string name)
        {
            box.BackgroundStyle.CornerType = eCornerType.Square;
            box.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            box.Dock = DockStyle.Fill;
            box.Name = name;
            box.Style = eDotNetBarStyle.StyleManagerControlled;
            box.CheckedChanged += this.InquirySender;
        }
    }
}
