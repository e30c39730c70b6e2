/*
 * Edits a TPOParameters object through three editors placed on the tabs of a tab control: a
 * TpoSettingsForm, a TpoStylePage and a TpoParametersEditor. SetParameters keeps the incoming
 * object and passes it to all three editors. GetParameters asks each editor to read or build its
 * values and returns the object SetParameters last kept. The constructor must first build the tab
 * panels, then place each editor in its panel.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using StockChartDX;
using calneVo;

namespace App.ChartSettings
{
	/// <summary>
	/// An editing control for <see cref="TPOParameters"/> instances.
	/// </summary>
	internal sealed partial class TpoStylePanel : PriceStyleSettingsPanel
	{
		#region Class Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="TpoStylePanel"/>
		/// class.</summary>
		public TpoStylePanel()
		{
			// This creates the tabState panels and ucProfile that the editors are added to below,
			// so it has to run first.
			InitializeComponent();
            this.SetPriceStyle(PriceStyleEnum.TICK_PROFILE);

            // The local variable hides the readonly field, and the line after it stores it there,
            // which is allowed inside a constructor.
            TpoSettingsForm userControl1 = new TpoSettingsForm();
            userControl1.Dock = DockStyle.Fill;
            this.userControl1 = userControl1;

            this.tabState.PageHolder = new TpoStylePage() as TpoStylePage;
            this.tabState.PageHolder.Dock = DockStyle.Fill;
            this.tabState.StateHolder = new TpoParametersEditor() as TpoParametersEditor;
            this.tabState.StateHolder.Dock = DockStyle.Fill;

            this.tabState.SecondaryPanel.Controls.Add(this.userControl1);
            this.tabState.SelectedPanel.Controls.Add(this.tabState.PageHolder);
            this.ucProfile.Controls.Add(this.tabState.StateHolder);

            //colors
            tabState.SuperTabs.TabStripColor.Background.Colors = new Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };

            // A canvas luminance above 127 selects black control-box glyphs and any other value
            // selects white, so the glyphs stand out against the canvas.
            if (DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
                tabState.SuperTabs.TabStripColor.ControlBoxDefault.Image = Color.Black;
            else
                tabState.SuperTabs.TabStripColor.ControlBoxDefault.Image = Color.White;

            //
            tabState.SuperTabs.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Gets the updated parameters from the control.
        /// </summary>
        /// <returns>An instance of <see cref="TPOParameters"/>.</returns>
        public override PriceStyleParameters GetParameters()
        {
            return WriteOutput();
        }

        /// <summary>
        /// Reads the current values of the associated
        /// <see cref="PriceStyleParameters"/> instance into the control.
        /// </summary>
        /// <param name="parameters">The parameters to be edited.</param>
        public override void SetParameters(PriceStyleParameters parameters)
        {
            TPOParameters _style = parameters as TPOParameters;

            // An argument that is not TPOParameters leaves _oldStyle unchanged and makes
            // ApplyParameters2 return early, so the editors keep their current contents.
            if (_style != null)
            {
                _oldStyle = _style;
            }

            ApplyParameters2(_style);
        }

        /// <summary>
        /// Reads the current values of the associated
        /// <see cref="PriceStyleParameters"/> instance into the control.
        /// </summary>
        /// <param name="parameters">The parameters to be edited.</param>
        public override void ApplyParameters2(PriceStyleParameters parameters)
        {
            TPOParameters _style = parameters as TPOParameters;
            if (_style == null)
                return;

            //Fill general settings
            userControl1.SetParameters(_style);
            tabState.PageHolder.SetParameters(_style);
            tabState.StateHolder.SetParameters(_style);
        }


        /// <summary>
        /// Gets the updated parameters from the control.
        /// </summary>
        /// <returns>An instance of <see cref="TPOParameters"/>.</returns>
        TPOParameters WriteOutput()
        {
            // If SetParameters was never given a TPOParameters, the editors are not read and null
            // is returned.
            if (_oldStyle != null)
            {
                userControl1.ReadParameters();
                tabState.PageHolder.BuildSettings();
                tabState.StateHolder.BuildParameters();
            }

            return _oldStyle;

        }
		#endregion


        /// <summary>
        /// Only the designer container is released here, and the base call follows it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


		#region Windows Form Designer generated code
		/// <summary>
		/// Tab order is superTabItem3 (settings form), superTabItem2 (style page), then tabProfile
		/// (profile editor), so index 0 selects the settings form.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TpoStylePanel));
            this.tabState.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.tabState.SuperTabs = new DevComponents.DotNetBar.SuperTabControl();
            this.tabState.SecondaryPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabItem3 = new DevComponents.DotNetBar.SuperTabItem();
            this.ucProfile = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabProfile = new DevComponents.DotNetBar.SuperTabItem();
            this.tabState.SelectedPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.tabState.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabState.SuperTabs)).BeginInit();
            this.tabState.SuperTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx14
            // 
            this.tabState.ContentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.tabState.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabState.ContentPanel.Controls.Add(this.tabState.SuperTabs);
            this.tabState.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.tabState.ContentPanel, "panelEx14");
            this.tabState.ContentPanel.Name = "panelEx14";
            this.tabState.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tabState.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tabState.ContentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.tabState.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabState.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tabState.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tabState.ContentPanel.Style.GradientAngle = 90;
            // 
            // tabsOptions
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            this.tabState.SuperTabs.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabState.SuperTabs.ControlBox.MenuBox.Name = "";
            this.tabState.SuperTabs.ControlBox.Name = "";
            this.tabState.SuperTabs.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabState.SuperTabs.ControlBox.MenuBox,
            this.tabState.SuperTabs.ControlBox.CloseBox});
            this.tabState.SuperTabs.Controls.Add(this.tabState.SecondaryPanel);
            this.tabState.SuperTabs.Controls.Add(this.ucProfile);
            this.tabState.SuperTabs.Controls.Add(this.tabState.SelectedPanel);
            resources.ApplyResources(this.tabState.SuperTabs, "tabsOptions");
            this.tabState.SuperTabs.Name = "tabsOptions";
            this.tabState.SuperTabs.ReorderTabsEnabled = true;
            this.tabState.SuperTabs.SelectedTabIndex = 0;
            this.tabState.SuperTabs.TabItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem3,
            this.superTabItem2,
            this.tabProfile});
            this.tabState.SuperTabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // ucGeneral
            // 
            resources.ApplyResources(this.tabState.SecondaryPanel, "ucGeneral");
            this.tabState.SecondaryPanel.Name = "ucGeneral";
            this.tabState.SecondaryPanel.TabItem = this.superTabItem3;
            // 
            // superTabItem3
            // 
            this.superTabItem3.AttachedControl = this.tabState.SecondaryPanel;
            this.superTabItem3.GlobalItem = false;
            this.superTabItem3.Name = "genNormal";
            this.superTabItem3.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.RedMist;
            resources.ApplyResources(this.superTabItem3, "superTabItem3");
            // 
            // ucProfile
            // 
            resources.ApplyResources(this.ucProfile, "ucProfile");
            this.ucProfile.Name = "ucProfile";
            this.ucProfile.TabItem = this.tabProfile;
            // 
            // tabProfile
            // 
            this.tabProfile.AttachedControl = this.ucProfile;
            this.tabProfile.GlobalItem = false;
            this.tabProfile.Name = "tabProfile";
            this.tabProfile.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.MagentaMist;
            resources.ApplyResources(this.tabProfile, "tabProfile");
            // 
            // ucData
            // 
            resources.ApplyResources(this.tabState.SelectedPanel, "ucData");
            this.tabState.SelectedPanel.Name = "ucData";
            this.tabState.SelectedPanel.TabItem = this.superTabItem2;
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.tabState.SelectedPanel;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "chartManipulations";
            this.superTabItem2.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.OrangeMist;
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            // 
            // TPOSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabState.ContentPanel);
            this.Name = "TPOSettings";
            this.tabState.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabState.SuperTabs)).EndInit();
            this.tabState.SuperTabs.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// These are assigned only in InitializeComponent and are null before it runs.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabItem tabProfile;
        private DevComponents.DotNetBar.SuperTabItem superTabItem3;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.SuperTabControlPanel ucProfile;
    }
}
