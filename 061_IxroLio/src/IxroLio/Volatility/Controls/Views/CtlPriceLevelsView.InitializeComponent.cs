// Written: the designer code of the trigger-levels view (InitializeComponent); no file holds it. Only the controls
// the view's code names are made: its own labels, the price-basis box, the tick input, the first-strike button and
// the label set it keeps in its ImpliedVolatilityChart.LayoutControls holder. The texts come from a resource table
// that is not in the source, so none are set here.
namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlPriceLevelsView
    {
        private void InitializeComponent()
        {
            internalContainer.Components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblCaption01 = new System.Windows.Forms.Label();
            this.lblExpiryText = new System.Windows.Forms.Label();
            this.lblCaption02 = new System.Windows.Forms.Label();
            this.lblExpiry = new System.Windows.Forms.Label();
            this.lblCaption03 = new System.Windows.Forms.Label();
            this.lblExpiration = new System.Windows.Forms.Label();
            this.lblCaption04 = new System.Windows.Forms.Label();
            internalContainer.TitleLabel = new System.Windows.Forms.Label();
            this.lblCaption05 = new System.Windows.Forms.Label();
            internalContainer.ValueLabel = new System.Windows.Forms.Label();
            this.lblCaption06 = new System.Windows.Forms.Label();
            internalContainer.DateLabel = new System.Windows.Forms.Label();
            this.lblCaption07 = new System.Windows.Forms.Label();
            internalContainer.VolumeLabel = new System.Windows.Forms.Label();
            this.lblCaption08 = new System.Windows.Forms.Label();
            internalContainer.HighLabel = new System.Windows.Forms.Label();
            this.lblCaption09 = new System.Windows.Forms.Label();
            internalContainer.SpreadLabel = new System.Windows.Forms.Label();
            this.lblCaption10 = new System.Windows.Forms.Label();
            this.lblCaption11 = new System.Windows.Forms.Label();
            internalContainer.SkewLabel = new System.Windows.Forms.Label();
            this.lblCaption12 = new System.Windows.Forms.Label();
            this.lblDownLevel1 = new System.Windows.Forms.Label();
            this.lblCaption13 = new System.Windows.Forms.Label();
            this.lblUpLevel2 = new System.Windows.Forms.Label();
            this.lblCaption14 = new System.Windows.Forms.Label();
            internalContainer.NoteLabel = new System.Windows.Forms.Label();
            this.lblCaption15 = new System.Windows.Forms.Label();
            this.lblUpLevel3 = new System.Windows.Forms.Label();
            this.lblCaption16 = new System.Windows.Forms.Label();
            this.lblDownLevel3 = new System.Windows.Forms.Label();
            this.lblCaption17 = new System.Windows.Forms.Label();
            internalContainer.RankLabel = new System.Windows.Forms.Label();
            this.lblDownLevel4 = new System.Windows.Forms.Label();
            this.lblUpLevel5 = new System.Windows.Forms.Label();
            internalContainer.FooterLabel = new System.Windows.Forms.Label();
            this.lblUpLevel6 = new System.Windows.Forms.Label();
            this.lblDownLevel6 = new System.Windows.Forms.Label();
            this.lblUpLevel7 = new System.Windows.Forms.Label();
            this.lblDownLevel7 = new System.Windows.Forms.Label();
            internalContainer.BiasLabel = new System.Windows.Forms.Label();
            this.lblDownLevel8 = new System.Windows.Forms.Label();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.darkComboBox1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.nupTickIncrement = new beeUI.beeDoubleInput();
            this.btnFirstStrike = new DevComponents.DotNetBar.ButtonX();
            internalContainer.ApplyButton = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutPanel1: caption and value columns, two pairs a row
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowCount = 13;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.lblCaption01, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblExpiryText, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption02, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblExpiry, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption03, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblExpiration, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption04, 2, 1);
            this.tableLayoutPanel1.Controls.Add(internalContainer.TitleLabel, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption05, 0, 2);
            this.tableLayoutPanel1.Controls.Add(internalContainer.ValueLabel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption06, 2, 2);
            this.tableLayoutPanel1.Controls.Add(internalContainer.DateLabel, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption07, 0, 3);
            this.tableLayoutPanel1.Controls.Add(internalContainer.VolumeLabel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption08, 2, 3);
            this.tableLayoutPanel1.Controls.Add(internalContainer.HighLabel, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption09, 0, 4);
            this.tableLayoutPanel1.Controls.Add(internalContainer.SpreadLabel, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption10, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption11, 0, 5);
            this.tableLayoutPanel1.Controls.Add(internalContainer.SkewLabel, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption12, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblDownLevel1, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption13, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblUpLevel2, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption14, 2, 6);
            this.tableLayoutPanel1.Controls.Add(internalContainer.NoteLabel, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption15, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblUpLevel3, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption16, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblDownLevel3, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption17, 0, 8);
            this.tableLayoutPanel1.Controls.Add(internalContainer.RankLabel, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblDownLevel4, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblUpLevel5, 1, 9);
            this.tableLayoutPanel1.Controls.Add(internalContainer.FooterLabel, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblUpLevel6, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblDownLevel6, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblUpLevel7, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblDownLevel7, 3, 11);
            this.tableLayoutPanel1.Controls.Add(internalContainer.BiasLabel, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblDownLevel8, 3, 12);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            foreach (System.Windows.Forms.Control label in this.tableLayoutPanel1.Controls)
            {
                if (!(label is System.Windows.Forms.Label)) continue;
                label.Dock = System.Windows.Forms.DockStyle.Fill;
                ((System.Windows.Forms.Label)label).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
            // panelEx1 (above the table): price basis, tick increment, first strike and show-on-payoff button
            this.panelEx1.Controls.Add(internalContainer.ApplyButton);
            this.panelEx1.Controls.Add(this.btnFirstStrike);
            this.panelEx1.Controls.Add(this.nupTickIncrement);
            this.panelEx1.Controls.Add(this.darkComboBox1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Height = 28;
            this.panelEx1.Name = "panelEx1";
            this.darkComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.darkComboBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.darkComboBox1.Width = 90;
            this.darkComboBox1.Name = "darkComboBox1";
            this.nupTickIncrement.Dock = System.Windows.Forms.DockStyle.Left;
            this.nupTickIncrement.Width = 80;
            this.nupTickIncrement.Name = "nupTickIncrement";
            this.btnFirstStrike.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFirstStrike.Width = 60;
            this.btnFirstStrike.Name = "btnFirstStrike";
            internalContainer.ApplyButton.Dock = System.Windows.Forms.DockStyle.Left;
            internalContainer.ApplyButton.Width = 60;
            internalContainer.ApplyButton.AutoCheckOnClick = true;
            // CtlPriceLevelsView
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelEx1);
            this.Name = "CtlPriceLevelsView";
            this.Size = new System.Drawing.Size(480, 288);
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
