/*
 * Stacks a strategy properties strip above a chart compound and forwards the assigned strategy,
 * redraw requests, crosshair flag, template application and zoom/pan reset to those two children.
 * Full and fast redraws each refresh the charts first, then the properties strip.
 */
using System.ComponentModel;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.Payoff.Controls;
using galdaLio.Strategies;

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlPayoff : AbstractPartControl
    {
        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                return base.strategy;
            }
            set
            {
                // The base field backs the getter, while both children get the same context so the
                // strip and the charts show one strategy.
                strategy = value;
                compound.Strategy = value;
                properties.Strategy = value;
            }
        }

        private IContainer components;
        public CtlStrategyPropertiesHorizontal properties;
        public ctlChartsCompound compound;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCrosshair
        {
            get
            {
                return compound.HasCrosshair;
            }
            set
            {
                compound.HasCrosshair = value;
            }
        }

        #endregion

        public ctlPayoff()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so Left replaces the Top alignment the designer code
            // sets.
            compound.PagerAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The compound is nulled after disposal so a repeated Dispose call skips it.
                if (compound != null)
                {
                    compound.Dispose();
                    compound = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override void INT_FullRedraw()
        {
            compound.FullRedraw();
            properties.FullRedraw();
        }

        protected override void INT_Redraw()
        {
            compound.FastRedraw();
            properties.FastRedraw();
        }

        public void ApplyPayoffTemplate()
        {
            compound.ApplyTemplate();
        }

        public void ResetPayoffZoomPan()
        {
            compound.ResetPayoffZoomPan();
        }

        /// <summary>
        /// The compound is added before the properties strip, so the strip docks first and takes
        /// the top 63 pixels, and the compound fills the remaining 421.
        /// </summary>
        private void InitializeComponent()
        {
            properties = new IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal();
            compound = new IxroLio.Payoff.Controls.ctlChartsCompound();
            SuspendLayout();
            // 
            // properties
            // 
            properties.Dock = System.Windows.Forms.DockStyle.Top;
            properties.EnableContextMenu = true;
            properties.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            properties.IsStatic = false;
            properties.Location = new System.Drawing.Point(0, 0);
            properties.Name = "properties";
            properties.Size = new System.Drawing.Size(843, 63);
            properties.TabIndex = 0;
            // 
            // compound
            // 
            compound.Dock = System.Windows.Forms.DockStyle.Fill;
            compound.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            compound.HasCrosshair = false;
            compound.Location = new System.Drawing.Point(0, 63);
            compound.Name = "compound";
            compound.PagerAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            compound.Size = new System.Drawing.Size(843, 421);
            compound.TabIndex = 1;
            // 
            // ctlPayoff
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(compound);
            Controls.Add(properties);
            Name = "ctlPayoff";
            Size = new System.Drawing.Size(843, 484);
            ResumeLayout(false);
        }
    }
}
