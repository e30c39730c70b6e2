using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace PortfolioCharts
{
    partial class StrategyCorrelationControl
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            var _resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyCorrelationControl));
            PnlMain = new DevComponents.DotNetBar.PanelEx();
            TlpGreeks = new beeUI.beeTableLayoutPanel();
            CkUsedMontecarlo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            LblBasicalAnalysisName = new Label();
            LblMainStockUnderlying = new Label();
            CbxMainStockUnderlying = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            LblPortfolioDataName = new Label();
            PnlMain.SuspendLayout();
            TlpGreeks.SuspendLayout();
            base.SuspendLayout();
            // 
            // PnlMain
            // 
            PnlMain.CanvasColor = System.Drawing.Color.Empty;
            PnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            PnlMain.Controls.Add(TlpGreeks);
            PnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            _resources.ApplyResources(PnlMain, "PnlMain");
            PnlMain.Name = "PnlMain";
            PnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            PnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            PnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            PnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            PnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            PnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            PnlMain.Style.GradientAngle = 90;
            // 
            // TlpGreeks
            // 
            _resources.ApplyResources(TlpGreeks, "TlpGreeks");
            TlpGreeks.Controls.Add(CkUsedMontecarlo, 2, 3);
            TlpGreeks.Controls.Add(LblBasicalAnalysisName, 1, 3);
            TlpGreeks.Controls.Add(LblMainStockUnderlying, 1, 4);
            TlpGreeks.Controls.Add(CbxMainStockUnderlying, 2, 4);
            TlpGreeks.Controls.Add(LblPortfolioDataName, 1, 1);
            TlpGreeks.Name = "TlpGreeks";
            // 
            // CkMonContext
            // 
            // 
            // 
            // 
            CkUsedMontecarlo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _resources.ApplyResources(CkUsedMontecarlo, "CkMonContext");
            CkUsedMontecarlo.Name = "CkMonContext";
            CkUsedMontecarlo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            CkUsedMontecarlo.CheckedChanged += CkUsedMontecarlo_CheckedChanged;
            // 
            // LblBasicalAnalysisName
            // 
            _resources.ApplyResources(LblBasicalAnalysisName, "LblBasicalAnalysisName");
            LblBasicalAnalysisName.Name = "LblBasicalAnalysisName";
            // 
            // LblMainStockUnderlying
            // 
            _resources.ApplyResources(LblMainStockUnderlying, "LblMainStockUnderlying");
            LblMainStockUnderlying.Name = "LblMainStockUnderlying";
            // 
            // CbxMainStockUnderlying
            // 
            CbxMainStockUnderlying.DisplayMember = "Text";
            _resources.ApplyResources(CbxMainStockUnderlying, "CbxMainStockUnderlying");
            CbxMainStockUnderlying.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            CbxMainStockUnderlying.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CbxMainStockUnderlying.FormattingEnabled = true;
            CbxMainStockUnderlying.Name = "CbxMainStockUnderlying";
            CbxMainStockUnderlying.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LblPortfolioDataName
            // 
            _resources.ApplyResources(LblPortfolioDataName, "LblPortfolioDataName");
            TlpGreeks.SetColumnSpan(LblPortfolioDataName, 2);
            LblPortfolioDataName.Name = "LblPortfolioDataName";
            // 
            // GreeksPanel
            // 
            _resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(PnlMain);
            DoubleBuffered = true;
            Name = "GreeksPanel";
            PnlMain.ResumeLayout(false);
            TlpGreeks.ResumeLayout(false);
            TlpGreeks.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx PnlMain;
        private beeUI.beeTableLayoutPanel TlpGreeks;
        private DevComponents.DotNetBar.Controls.CheckBoxX CkUsedMontecarlo;
        private Label LblBasicalAnalysisName;
        private Label LblMainStockUnderlying;
        private ComboBoxEx CbxMainStockUnderlying;
        private Label LblPortfolioDataName;
    }
}
