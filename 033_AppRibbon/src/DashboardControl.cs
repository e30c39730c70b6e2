/*
 * A user control that lays out five settings sub-panels, each docked to fill its own bordered
 * group panel inside a table layout. The constructor first runs InitializeComponent to build the
 * table and group panels, then creates the sub-panels and adds one to each group. RefreshSettings
 * makes one call on each sub-panel, and Dispose detaches, disposes and nulls each sub-panel before
 * the base class tears down the rest.
 */
#region using directives

using brameDor.Forms.Subviews;
using beeUI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace App.Ribbon
{
    internal sealed class DashboardControl : UserControl
    {
        /// <summary>
        /// The five sub-panel fields are created in the constructor and set back to null in
        /// Dispose, while the group-panel and table fields are created by InitializeComponent.
        /// </summary>
        private IcebergSettingsPanel2 icebergSettingsPanel;
        private LanguageSelectorControl languageSelector;
        private CtlSettingsMessages messagesSettings;
        private System.ComponentModel.IContainer components;
        private beeTableLayoutPanel tableLayout;
        private DevComponents.DotNetBar.Controls.GroupPanel soundGroup;
        private DevComponents.DotNetBar.Controls.GroupPanel languageGroup;
        private SoundSettingsControl soundSettings;
        private PowerSavingsPanel powerSavingsPanel;
        private DevComponents.DotNetBar.Controls.GroupPanel icebergGroup;
        private DevComponents.DotNetBar.Controls.GroupPanel messagesGroup;
        private DevComponents.DotNetBar.Controls.GroupPanel powerSavingsGroup;

        public DashboardControl()
        {
            #region Constructors

            // Must come first: it creates the group panels that the Add calls below use, so moving
            // it later would throw a NullReferenceException.
            InitializeComponent();
            this.icebergSettingsPanel = new IcebergSettingsPanel2() { Dock = DockStyle.Fill };
            this.languageSelector = new LanguageSelectorControl() { Dock = DockStyle.Fill };
            this.soundSettings = new SoundSettingsControl() { Dock = DockStyle.Fill };
            this.messagesSettings = new CtlSettingsMessages() { Dock = DockStyle.Fill };
            this.powerSavingsPanel = new PowerSavingsPanel() { Dock = DockStyle.Fill };
            this.icebergGroup.Controls.Add(icebergSettingsPanel);
            this.languageGroup.Controls.Add(languageSelector);
            this.soundGroup.Controls.Add(soundSettings);
            this.messagesGroup.Controls.Add(messagesSettings);
            this.powerSavingsGroup.Controls.Add(powerSavingsPanel);
            // Because these assignments run after InitializeComponent, they override the White
            // back colors and the Empty and SystemColors.Control canvas colors set there, making
            // every group transparent.
            icebergGroup.CanvasColor = Color.Transparent;
            languageGroup.CanvasColor = Color.Transparent;
            soundGroup.CanvasColor = Color.Transparent;
            messagesGroup.CanvasColor = Color.Transparent;
            powerSavingsGroup.CanvasColor = Color.Transparent;
            icebergGroup.BackColor = Color.Transparent;
            languageGroup.BackColor = Color.Transparent;
            soundGroup.BackColor = Color.Transparent;
            messagesGroup.BackColor = Color.Transparent;
            powerSavingsGroup.BackColor = Color.Transparent;

            #endregion
        }

        protected override void Dispose(bool disposing)
        {
            #region Methods

            if (disposing)
            {
                if (icebergSettingsPanel != null)
                {
                    // Each sub-panel is removed from its group before being disposed, and its
                    // field is then nulled, so a repeated Dispose skips it.
                    icebergGroup.Controls.Remove(icebergSettingsPanel);
                    icebergSettingsPanel.Dispose();
                    icebergSettingsPanel = null;
                }

                if (languageSelector != null)
                {
                    languageGroup.Controls.Remove(languageSelector);
                    languageSelector.Dispose();
                    languageSelector = null;
                }

                if (soundSettings != null)
                {
                    soundGroup.Controls.Remove(soundSettings);
                    soundSettings.Dispose();
                    soundSettings = null;
                }

                if (messagesSettings != null)
                {
                    messagesGroup.Controls.Remove(messagesSettings);
                    messagesSettings.Dispose();
                    messagesSettings = null;
                }

                if (powerSavingsPanel != null)
                {
                    powerSavingsGroup.Controls.Remove(powerSavingsPanel);
                    powerSavingsPanel.Dispose();
                    powerSavingsPanel = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            // The base call runs for both values of disposing, after the sub-panels are already
            // detached, so it handles only the table and group panels still in the control tree.
            base.Dispose(disposing);
            #endregion
        }

        /// <summary>
        /// Refreshes every settings section; the containing form calls it when all the controls are loaded.
        /// </summary>
        public void RefreshSettings()
        {
            #region Methods

            // The null-conditional calls turn each step into a no-op once Dispose has nulled that
            // sub-panel, so calling this after disposal does not throw.
            icebergSettingsPanel?.ReadSettings();
            languageSelector?.ApplyLanguage();
            soundSettings?.ႭႳ();
            messagesSettings?.ApplySettings();
            powerSavingsPanel?.SaveSettings();
            #endregion
        }

        /// <summary>
        /// Layout is suspended while the table and groups are configured; ResumeLayout(false) at
        /// the end re-enables layout without forcing an immediate pass.
        /// </summary>
        private void InitializeComponent()
        {
            #region Methods

            ComponentResourceManager resources = new ComponentResourceManager(typeof(DashboardControl));
            this.tableLayout = new beeTableLayoutPanel();
            this.icebergGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.soundGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.languageGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.messagesGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.powerSavingsGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayout
            //
            this.tableLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayout, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597671, null, 4));
            this.tableLayout.Controls.Add(this.icebergGroup, 1, 5);
            this.tableLayout.Controls.Add(this.soundGroup, 1, 7);
            this.tableLayout.Controls.Add(this.languageGroup, 1, 1);
            this.tableLayout.Controls.Add(this.messagesGroup, 1, 9);
            this.tableLayout.Controls.Add(this.powerSavingsGroup, 1, 3);
            this.tableLayout.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597664, null, 3);
            //
            // icebergGroup
            //
            this.icebergGroup.BackColor = Color.White;
            // 
            // 
            // 
            this.icebergGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.icebergGroup.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.icebergGroup, ResourceLookup.ႷႥ('Ä', 144711842, null, 1));
            this.icebergGroup.Name = ResourceLookup.ႷႥ('K', 144711842, null, 1);
            // 
            // 
            // 
            this.icebergGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.icebergGroup.Style.BackColorGradientAngle = 90;
            this.icebergGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.icebergGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icebergGroup.Style.BorderBottomWidth = 1;
            this.icebergGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.icebergGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icebergGroup.Style.BorderLeftWidth = 1;
            this.icebergGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icebergGroup.Style.BorderRightWidth = 1;
            this.icebergGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icebergGroup.Style.BorderTopWidth = 1;
            this.icebergGroup.Style.CornerDiameter = 4;
            this.icebergGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.icebergGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.icebergGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.icebergGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.icebergGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icebergGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            // soundGroup
            //
            this.soundGroup.BackColor = Color.White;
            // 
            // 
            // 
            this.soundGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.soundGroup.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.soundGroup, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341395, 9L));
            this.soundGroup.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341407, 14L);
            // 
            // 
            // 
            this.soundGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.soundGroup.Style.BackColorGradientAngle = 90;
            this.soundGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.soundGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.soundGroup.Style.BorderBottomWidth = 1;
            this.soundGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.soundGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.soundGroup.Style.BorderLeftWidth = 1;
            this.soundGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.soundGroup.Style.BorderRightWidth = 1;
            this.soundGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.soundGroup.Style.BorderTopWidth = 1;
            this.soundGroup.Style.CornerDiameter = 4;
            this.soundGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.soundGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.soundGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.soundGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.soundGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.soundGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            // languageGroup
            //
            this.languageGroup.BackColor = Color.White;
            // 
            // 
            // 
            this.languageGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.languageGroup.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.languageGroup, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(13, 0, 182111329, null));
            this.languageGroup.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(28, 2, 182111331, null);
            // 
            // 
            // 
            this.languageGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.languageGroup.Style.BackColorGradientAngle = 90;
            this.languageGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.languageGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.languageGroup.Style.BorderBottomWidth = 1;
            this.languageGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.languageGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.languageGroup.Style.BorderLeftWidth = 1;
            this.languageGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.languageGroup.Style.BorderRightWidth = 1;
            this.languageGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.languageGroup.Style.BorderTopWidth = 1;
            this.languageGroup.Style.CornerDiameter = 4;
            this.languageGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.languageGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.languageGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.languageGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.languageGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.languageGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            // messagesGroup
            //
            this.messagesGroup.BackColor = Color.White;
            // 
            // 
            // 
            this.messagesGroup.CanvasColor = Color.Empty;
            this.messagesGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.messagesGroup.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.messagesGroup, brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(4, 1596269374, 9));
            this.messagesGroup.Name = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(4, 1596269374, 15);
            // 
            // 
            // 
            this.messagesGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.messagesGroup.Style.BackColorGradientAngle = 90;
            this.messagesGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.messagesGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.messagesGroup.Style.BorderBottomWidth = 1;
            this.messagesGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.messagesGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.messagesGroup.Style.BorderLeftWidth = 1;
            this.messagesGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.messagesGroup.Style.BorderRightWidth = 1;
            this.messagesGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.messagesGroup.Style.BorderTopWidth = 1;
            this.messagesGroup.Style.CornerDiameter = 4;
            this.messagesGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.messagesGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.messagesGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.messagesGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.messagesGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.messagesGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            // powerSavingsGroup
            //
            this.powerSavingsGroup.BackColor = Color.White;
            // 
            // 
            // 
            this.powerSavingsGroup.CanvasColor = SystemColors.Control;
            this.powerSavingsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.powerSavingsGroup.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.powerSavingsGroup, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112233, 6, 7));
            this.powerSavingsGroup.Name = brameDor.Resources.Forms.frmMain_it.DecodeString(1083112237, 10, 3);
            // 
            // 
            // 
            this.powerSavingsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.powerSavingsGroup.Style.BackColorGradientAngle = 90;
            this.powerSavingsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.powerSavingsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.powerSavingsGroup.Style.BorderBottomWidth = 1;
            this.powerSavingsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.powerSavingsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.powerSavingsGroup.Style.BorderLeftWidth = 1;
            this.powerSavingsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.powerSavingsGroup.Style.BorderRightWidth = 1;
            this.powerSavingsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.powerSavingsGroup.Style.BorderTopWidth = 1;
            this.powerSavingsGroup.Style.CornerDiameter = 4;
            this.powerSavingsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.powerSavingsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.powerSavingsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.powerSavingsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.powerSavingsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.powerSavingsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            // DashboardControl
            //
            resources.ApplyResources(this, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112259, 10, 6));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(tableLayout);
            this.DoubleBuffered = true;
            this.Name = ResourceLookup.ႷႥ('&', 144711835, null, 5);
            this.tableLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            #endregion
        }
    }
}
