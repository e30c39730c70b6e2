/*
 * Builds a two-column table holding the underlying label and the Dividends button in its right
 * column, and wires the button to the click handler.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using renlaVel;
using galdaLio;

namespace StrategyPanels
{
    internal sealed partial class StrategyEditorControl : UserControl
    {
        private IContainer components;
        
        private beeUI.beeTableLayoutPanel layoutPanel;

        private Label underlyingLabel;

        private BasketWarningForm.FormParts parts;

        private void InitializeComponent()
        {
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.underlyingLabel = new Label();
            this.parts.DividendsButton = new ButtonX();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanel.Controls.Add(this.underlyingLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.parts.DividendsButton, 1, 2);
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Location = new Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 4;
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layoutPanel.Size = new Size(588, 392);
            this.layoutPanel.TabIndex = 0;
            // 
            // underlyingLabel
            // 
            this.underlyingLabel.AutoSize = true;
            this.underlyingLabel.Dock = DockStyle.Fill;
            this.underlyingLabel.Location = new Point(297, 8);
            this.underlyingLabel.Name = "underlyingLabel";
            this.underlyingLabel.Size = new Size(288, 26);
            this.underlyingLabel.TabIndex = 0;
            this.underlyingLabel.Text = string.Empty;
            this.underlyingLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dividendsButton
            // 
            this.parts.DividendsButton.AccessibleRole = AccessibleRole.PushButton;
            this.parts.DividendsButton.Dock = DockStyle.Fill;
            this.parts.DividendsButton.Location = new Point(297, 37);
            this.parts.DividendsButton.Name = "dividendsButton";
            this.parts.DividendsButton.Size = new Size(288, 22);
            this.parts.DividendsButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.parts.DividendsButton.TabIndex = 1;
            this.parts.DividendsButton.Text = "Dividends...";
            this.parts.DividendsButton.Click += new EventHandler(this.EditDividendsButton_Click);
            // 
            // StrategyPanel
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.layoutPanel);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "StrategyPanel";
            this.Size = new Size(588, 392);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
