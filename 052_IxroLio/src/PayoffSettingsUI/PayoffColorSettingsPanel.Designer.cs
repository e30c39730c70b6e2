namespace PayoffSettingsUI
{
    partial class PayoffColorSettingsPanel
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffColorSettingsPanel));
            this.tlpDataColors = new beeUI.beeTableLayoutPanel();
            this.lblAtUnderlyingPrice = new System.Windows.Forms.Label();
            this.lblAtRangeProfit = new System.Windows.Forms.Label();
            this.lblAtExpiry = new System.Windows.Forms.Label();
            this.lblAtDelta = new System.Windows.Forms.Label();
            this.lblAtCash = new System.Windows.Forms.Label();
            this.lblGreeks = new System.Windows.Forms.Label();
            this.lblAtDividends = new System.Windows.Forms.Label();
            this.lblAtBep = new System.Windows.Forms.Label();
            this.lblStdDev = new System.Windows.Forms.Label();
            this.lblProbability = new System.Windows.Forms.Label();
            this.lblMontecarloPoints = new System.Windows.Forms.Label();
            this.lblExcursion = new System.Windows.Forms.Label();
            this.lblOptionExcursions = new System.Windows.Forms.Label();
            this.lblAtZero = new System.Windows.Forms.Label();
            this.colorAtUnderlyingPrice = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorAtRangeProfit = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorAtExpiry = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorAtDelta = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorAtCash = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorAtDividends = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorStdDev = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorExcursion = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorAtBep = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorAtGreeks = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorMonteCarlo = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorProbabilityMap = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorOptionsExcursions = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorAtZero = new DevComponents.DotNetBar.ColorPickerButton();
            this.tlpDataColors.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpDataColors
            // 
            resources.ApplyResources(this.tlpDataColors, "tlpDataColors");
            this.tlpDataColors.BackColor = System.Drawing.Color.Transparent;
            this.tlpDataColors.Controls.Add(this.lblAtUnderlyingPrice, 1, 1);
            this.tlpDataColors.Controls.Add(this.lblAtRangeProfit, 1, 2);
            this.tlpDataColors.Controls.Add(this.lblAtExpiry, 1, 3);
            this.tlpDataColors.Controls.Add(this.lblAtDelta, 1, 4);
            this.tlpDataColors.Controls.Add(this.lblAtCash, 1, 6);
            this.tlpDataColors.Controls.Add(this.lblGreeks, 1, 13);
            this.tlpDataColors.Controls.Add(this.lblAtDividends, 1, 7);
            this.tlpDataColors.Controls.Add(this.lblAtBep, 1, 8);
            this.tlpDataColors.Controls.Add(this.lblStdDev, 1, 9);
            this.tlpDataColors.Controls.Add(this.lblProbability, 1, 14);
            this.tlpDataColors.Controls.Add(this.lblMontecarloPoints, 1, 10);
            this.tlpDataColors.Controls.Add(this.lblExcursion, 1, 11);
            this.tlpDataColors.Controls.Add(this.lblOptionExcursions, 1, 12);
            this.tlpDataColors.Controls.Add(this.lblAtZero, 1, 5);
            this.tlpDataColors.Controls.Add(this.colorAtUnderlyingPrice, 3, 1);
            this.tlpDataColors.Controls.Add(this.colorAtRangeProfit, 3, 2);
            this.tlpDataColors.Controls.Add(this.colorAtExpiry, 3, 3);
            this.tlpDataColors.Controls.Add(this.colorAtDelta, 3, 4);
            this.tlpDataColors.Controls.Add(this.colorAtCash, 3, 6);
            this.tlpDataColors.Controls.Add(this.colorAtDividends, 3, 7);
            this.tlpDataColors.Controls.Add(this.colorStdDev, 3, 9);
            this.tlpDataColors.Controls.Add(this.colorExcursion, 3, 11);
            this.tlpDataColors.Controls.Add(this.colorAtBep, 3, 8);
            this.tlpDataColors.Controls.Add(this.colorAtGreeks, 3, 13);
            this.tlpDataColors.Controls.Add(this.colorMonteCarlo, 3, 10);
            this.tlpDataColors.Controls.Add(this.colorProbabilityMap, 3, 14);
            this.tlpDataColors.Controls.Add(this.colorOptionsExcursions, 3, 12);
            this.tlpDataColors.Controls.Add(this.colorAtZero, 3, 5);
            this.tlpDataColors.Name = "tlpDataColors";
            // 
            // lblAtUnderlyingPrice
            // 
            resources.ApplyResources(this.lblAtUnderlyingPrice, "lblAtUnderlyingPrice");
            this.tlpDataColors.SetColumnSpan(this.lblAtUnderlyingPrice, 2);
            this.lblAtUnderlyingPrice.Name = "lblAtUnderlyingPrice";
            // 
            // lblAtRangeProfit
            // 
            resources.ApplyResources(this.lblAtRangeProfit, "lblAtRangeProfit");
            this.tlpDataColors.SetColumnSpan(this.lblAtRangeProfit, 2);
            this.lblAtRangeProfit.Name = "lblAtRangeProfit";
            // 
            // lblAtExpiry
            // 
            resources.ApplyResources(this.lblAtExpiry, "lblAtExpiry");
            this.tlpDataColors.SetColumnSpan(this.lblAtExpiry, 2);
            this.lblAtExpiry.Name = "lblAtExpiry";
            // 
            // lblAtDelta
            // 
            resources.ApplyResources(this.lblAtDelta, "lblAtDelta");
            this.tlpDataColors.SetColumnSpan(this.lblAtDelta, 2);
            this.lblAtDelta.Name = "lblAtDelta";
            // 
            // lblAtCash
            // 
            resources.ApplyResources(this.lblAtCash, "lblAtCash");
            this.tlpDataColors.SetColumnSpan(this.lblAtCash, 2);
            this.lblAtCash.Name = "lblAtCash";
            // 
            // lblGreeks
            // 
            resources.ApplyResources(this.lblGreeks, "lblGreeks");
            this.tlpDataColors.SetColumnSpan(this.lblGreeks, 2);
            this.lblGreeks.Name = "lblGreeks";
            // 
            // lblAtDividends
            // 
            resources.ApplyResources(this.lblAtDividends, "lblAtDividends");
            this.tlpDataColors.SetColumnSpan(this.lblAtDividends, 2);
            this.lblAtDividends.Name = "lblAtDividends";
            // 
            // lblAtBep
            // 
            resources.ApplyResources(this.lblAtBep, "lblAtBep");
            this.tlpDataColors.SetColumnSpan(this.lblAtBep, 2);
            this.lblAtBep.Name = "lblAtBep";
            // 
            // lblStdDev
            // 
            resources.ApplyResources(this.lblStdDev, "lblStdDev");
            this.tlpDataColors.SetColumnSpan(this.lblStdDev, 2);
            this.lblStdDev.Name = "lblStdDev";
            // 
            // lblProbability
            // 
            resources.ApplyResources(this.lblProbability, "lblProbability");
            this.tlpDataColors.SetColumnSpan(this.lblProbability, 2);
            this.lblProbability.Name = "lblProbability";
            // 
            // lblMontecarloPoints
            // 
            resources.ApplyResources(this.lblMontecarloPoints, "lblMontecarloPoints");
            this.tlpDataColors.SetColumnSpan(this.lblMontecarloPoints, 2);
            this.lblMontecarloPoints.Name = "lblMontecarloPoints";
            // 
            // lblExcursion
            // 
            resources.ApplyResources(this.lblExcursion, "lblExcursion");
            this.tlpDataColors.SetColumnSpan(this.lblExcursion, 2);
            this.lblExcursion.Name = "lblExcursion";
            // 
            // lblOptionExcursions
            // 
            resources.ApplyResources(this.lblOptionExcursions, "lblOptionExcursions");
            this.tlpDataColors.SetColumnSpan(this.lblOptionExcursions, 2);
            this.lblOptionExcursions.Name = "lblOptionExcursions";
            // 
            // lblAtZero
            // 
            resources.ApplyResources(this.lblAtZero, "lblAtZero");
            this.tlpDataColors.SetColumnSpan(this.lblAtZero, 2);
            this.lblAtZero.Name = "lblAtZero";
            // 
            // colorAtUnderlyingPrice
            // 
            resources.ApplyResources(this.colorAtUnderlyingPrice, "colorAtUnderlyingPrice");
            this.colorAtUnderlyingPrice.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAtUnderlyingPrice.Image = ((System.Drawing.Image)(resources.GetObject("colorAtUnderlyingPrice.Image")));
            this.colorAtUnderlyingPrice.Name = "colorAtUnderlyingPrice";
            this.colorAtUnderlyingPrice.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAtUnderlyingPrice.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorAtRangeProfit
            // 
            resources.ApplyResources(this.colorAtRangeProfit, "colorAtRangeProfit");
            this.colorAtRangeProfit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAtRangeProfit.Image = ((System.Drawing.Image)(resources.GetObject("colorAtRangeProfit.Image")));
            this.colorAtRangeProfit.Name = "colorAtRangeProfit";
            this.colorAtRangeProfit.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAtRangeProfit.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorAtExpiry
            // 
            resources.ApplyResources(this.colorAtExpiry, "colorAtExpiry");
            this.colorAtExpiry.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAtExpiry.Image = ((System.Drawing.Image)(resources.GetObject("colorAtExpiry.Image")));
            this.colorAtExpiry.Name = "colorAtExpiry";
            this.colorAtExpiry.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAtExpiry.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorAtDelta
            // 
            resources.ApplyResources(this.colorAtDelta, "colorAtDelta");
            this.colorAtDelta.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAtDelta.Image = ((System.Drawing.Image)(resources.GetObject("colorAtDelta.Image")));
            this.colorAtDelta.Name = "colorAtDelta";
            this.colorAtDelta.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAtDelta.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorAtCash
            // 
            resources.ApplyResources(this.colorAtCash, "colorAtCash");
            this.colorAtCash.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAtCash.Image = ((System.Drawing.Image)(resources.GetObject("colorAtCash.Image")));
            this.colorAtCash.Name = "colorAtCash";
            this.colorAtCash.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAtCash.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorAtDividends
            // 
            resources.ApplyResources(this.colorAtDividends, "colorAtDividends");
            this.colorAtDividends.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAtDividends.Image = ((System.Drawing.Image)(resources.GetObject("colorAtDividends.Image")));
            this.colorAtDividends.Name = "colorAtDividends";
            this.colorAtDividends.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAtDividends.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorStdDev
            // 
            resources.ApplyResources(this.colorStdDev, "colorStdDev");
            this.colorStdDev.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorStdDev.Image = ((System.Drawing.Image)(resources.GetObject("colorStdDev.Image")));
            this.colorStdDev.Name = "colorStdDev";
            this.colorStdDev.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorStdDev.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorExcursion
            // 
            resources.ApplyResources(this.colorExcursion, "colorExcursion");
            this.colorExcursion.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorExcursion.Image = ((System.Drawing.Image)(resources.GetObject("colorExcursion.Image")));
            this.colorExcursion.Name = "colorExcursion";
            this.colorExcursion.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorExcursion.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorAtBep
            // 
            resources.ApplyResources(this.colorAtBep, "colorAtBep");
            this.colorAtBep.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAtBep.Image = ((System.Drawing.Image)(resources.GetObject("colorAtBep.Image")));
            this.colorAtBep.Name = "colorAtBep";
            this.colorAtBep.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAtBep.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorAtGreeks
            // 
            resources.ApplyResources(this.colorAtGreeks, "colorAtGreeks");
            this.colorAtGreeks.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAtGreeks.Image = ((System.Drawing.Image)(resources.GetObject("colorAtGreeks.Image")));
            this.colorAtGreeks.Name = "colorAtGreeks";
            this.colorAtGreeks.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAtGreeks.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorMonteCarlo
            // 
            resources.ApplyResources(this.colorMonteCarlo, "colorMonteCarlo");
            this.colorMonteCarlo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorMonteCarlo.Image = ((System.Drawing.Image)(resources.GetObject("colorMonteCarlo.Image")));
            this.colorMonteCarlo.Name = "colorMonteCarlo";
            this.colorMonteCarlo.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorMonteCarlo.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorProbabilityMap
            // 
            resources.ApplyResources(this.colorProbabilityMap, "colorProbabilityMap");
            this.colorProbabilityMap.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorProbabilityMap.Image = ((System.Drawing.Image)(resources.GetObject("colorProbabilityMap.Image")));
            this.colorProbabilityMap.Name = "colorProbabilityMap";
            this.colorProbabilityMap.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorProbabilityMap.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorOptionsExcursions
            // 
            resources.ApplyResources(this.colorOptionsExcursions, "colorOptionsExcursions");
            this.colorOptionsExcursions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorOptionsExcursions.Image = ((System.Drawing.Image)(resources.GetObject("colorOptionsExcursions.Image")));
            this.colorOptionsExcursions.Name = "colorOptionsExcursions";
            this.colorOptionsExcursions.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorOptionsExcursions.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // colorAtZero
            // 
            resources.ApplyResources(this.colorAtZero, "colorAtZero");
            this.colorAtZero.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAtZero.Image = ((System.Drawing.Image)(resources.GetObject("colorAtZero.Image")));
            this.colorAtZero.Name = "colorAtZero";
            this.colorAtZero.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAtZero.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // PayoffColorSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpDataColors);
            this.DoubleBuffered = true;
            this.Name = "ctlPortfolioHistoryDataColors";
            this.tlpDataColors.ResumeLayout(false);
            this.tlpDataColors.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblAtUnderlyingPrice;
        private System.Windows.Forms.Label lblAtRangeProfit;
        private System.Windows.Forms.Label lblAtExpiry;
        private System.Windows.Forms.Label lblAtDelta;
        private System.Windows.Forms.Label lblAtCash;
        private System.Windows.Forms.Label lblGreeks;
        private System.Windows.Forms.Label lblAtDividends;
        private System.Windows.Forms.Label lblAtBep;
        private System.Windows.Forms.Label lblStdDev;
        private System.Windows.Forms.Label lblProbability;
        private System.Windows.Forms.Label lblMontecarloPoints;
        private DevComponents.DotNetBar.ColorPickerButton colorAtUnderlyingPrice;
        private DevComponents.DotNetBar.ColorPickerButton colorAtRangeProfit;
        private DevComponents.DotNetBar.ColorPickerButton colorAtExpiry;
        private DevComponents.DotNetBar.ColorPickerButton colorAtDelta;
        private DevComponents.DotNetBar.ColorPickerButton colorAtCash;
        private DevComponents.DotNetBar.ColorPickerButton colorAtDividends;
        private DevComponents.DotNetBar.ColorPickerButton colorStdDev;
        private DevComponents.DotNetBar.ColorPickerButton colorAtBep;
        private DevComponents.DotNetBar.ColorPickerButton colorAtGreeks;
        private DevComponents.DotNetBar.ColorPickerButton colorMonteCarlo;
        private DevComponents.DotNetBar.ColorPickerButton colorProbabilityMap;
        private System.Windows.Forms.Label lblExcursion;
        private DevComponents.DotNetBar.ColorPickerButton colorExcursion;
        private System.Windows.Forms.Label lblOptionExcursions;
        private DevComponents.DotNetBar.ColorPickerButton colorOptionsExcursions;
        private System.Windows.Forms.Label lblAtZero;
        private DevComponents.DotNetBar.ColorPickerButton colorAtZero;
        private beeUI.beeTableLayoutPanel tlpDataColors;
    }
}
