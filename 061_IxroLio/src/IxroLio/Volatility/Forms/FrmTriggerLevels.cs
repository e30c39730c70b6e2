/*
 * Shows one strategy context's price-levels view in a fixed-size window. The constructor runs the
 * designer setup, loads an icon from a file under the application's base directory if it exists,
 * docks a new view over the whole form, sizes the client area from the view and starts the view's
 * timer. Dispose releases the view before the designer components.
 */
namespace IxroLio.Volatility.Forms
{
    using IxroLio.Tools;
    using IxroLio.Volatility.Controls.Charts;
    using IxroLio.Volatility.Controls.Comparison;
    using IxroLio.Volatility.Controls.Views;
    using galdaLio;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using beeTheoreticals;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using IxroLio.Volatility;
    using IxroLio.Volatility.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class FrmTriggerLevels : MetroForm
    {
        private CtlPriceLevelsView ctlPriceLevelsView1;
        private IContainer components;

        public FrmTriggerLevels(StrategyContext strategy)
        {
            this.InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App.Title", "App.Icon");
            // If the icon file is absent, the form keeps the icon set from its resources.
            if (File.Exists(iconPath))
            {
                base.Icon = new Icon(iconPath);
            }
            CtlPriceLevelsView view1 = new CtlPriceLevelsView();
            view1.Dock = DockStyle.Fill;
            this.ctlPriceLevelsView1 = view1;
            this.ctlPriceLevelsView1.Strategy = strategy;
            // The client area takes the view's current size, and Fill docking then keeps the view
            // covering it.
            base.ClientSize = this.ctlPriceLevelsView1.Size;
            base.Controls.Add(this.ctlPriceLevelsView1);
            // The timer starts only after the strategy is assigned and the view is on the form.
            this.ctlPriceLevelsView1.StartTimer();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.ctlPriceLevelsView1 != null)
                {
                    this.ctlPriceLevelsView1.Dispose();
                    // Clearing the field makes a later Dispose call skip the view.
                    this.ctlPriceLevelsView1 = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                this.components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resources are applied first, then the fixed border and hidden maximize and minimize
        /// buttons stop the user from resizing the window.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmTriggerLevels));
            base.SuspendLayout();
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmTriggerLevels";
            base.ResumeLayout(false);
        }
    }
}
