/*
 * Modal dialog for picking two symbols from a data feed and setting a threshold for each, which
 * callers read back through the getters. Each select button asks the feed stored in AppDomain data
 * under "DataFeed" for a symbol, keeps the first one returned and shows its name. The set button
 * refuses to finish until both symbols are chosen, then copies both spin-box values into the
 * threshold fields and sets DialogResult to OK. The cancel button returns Cancel through its own
 * DialogResult, so callers should read the getters only after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using lorriTix.Resources.Classes;
using DevComponents.DotNetBar;

namespace App.Grids
{
    internal sealed partial class CointegrationMonitorForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Amber default text colour for the two symbol-name labels; the constructor may replace
        /// it, which a readonly field permits only there.
        /// </summary>
        private readonly Color foreColor = Color.FromArgb(255, 223, 127);

        protected DataFeed.SymbolSelection primarySymbol;
        protected DataFeed.SymbolSelection secondarySymbol;
        /// <summary>
        /// Both thresholds start at 1, matching the spin boxes' initial Value, and change only when
        /// the set button succeeds.
        /// </summary>
        protected double firstThreshold = 1d;
        protected double secondThreshold = 1d;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private DevComponents.DotNetBar.ButtonX btnSetAsset;
        private System.Windows.Forms.Label labelPrimaryCaption;
        private System.Windows.Forms.Label labelFirstThreshold;
        private DevComponents.DotNetBar.ButtonX tbAsset01Select;
        private System.Windows.Forms.Label labelSecondaryCaption;
        private System.Windows.Forms.Label tbAsset02;
        private DevComponents.DotNetBar.ButtonX tbAsset02Select;
        private DevComponents.DotNetBar.PanelEx panelExPrimary;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelPrimary;
        private beeUI.beeTableLayoutPanel tableLayoutPanelPrimary;
        private System.Windows.Forms.Label tbAsset01;
        private beeUI.beeDoubleInput diFirstThreshold;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelSecondary;
        private DevComponents.DotNetBar.PanelEx panelExSecondary;
        private beeUI.beeTableLayoutPanel tableLayoutPanelSecondary;
        private System.Windows.Forms.Label labelSecondThreshold;
        private beeUI.beeDoubleInput diSecondThreshold;
        private DevComponents.DotNetBar.PanelEx panelExMain;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;

        public CointegrationMonitorForm()
        {
            InitializeComponent();

            // The icon file is optional; when it is missing the form keeps its default icon.
            string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WindowSettings", "FormIcon");

            if (File.Exists(icon))
                Icon = new Icon(icon);

            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            // When Filters.GetBrightness of the style manager's canvas colour is above 127, the
            // amber default gives way to Filters.GetContrastForeColor().
            if (Filters.GetBrightness(colorParameters.CanvasColor) > 127)
            {
                foreColor = Filters.GetContrastForeColor();
            }

            // This must run after InitializeComponent, because the designer code sets both labels
            // to Yellow and this overwrites that.
            tbAsset01.ForeColor = foreColor;
            tbAsset02.ForeColor = foreColor;

            // The designer gives the main table a Yellow back colour; making these containers
            // transparent lets the styled parent panels show through.
            groupPanelPrimary.BackColor = Color.Transparent;
            groupPanelSecondary.BackColor = Color.Transparent;
            tableLayoutPanelPrimary.BackColor = Color.Transparent;
            tableLayoutPanelSecondary.BackColor = Color.Transparent;
            tableLayoutPanelMain.BackColor = Color.Transparent;
        }

        public DataFeed.SymbolSelection GetPrimarySymbol()
        {
            return primarySymbol;
        }

        public DataFeed.SymbolSelection GetSecondarySymbol()
        {
            return secondarySymbol;
        }

        public double GetFirstThreshold()
        {
            return firstThreshold;
        }

        public double GetSecondThreshold()
        {
            return secondThreshold;
        }

        private void tbAsset01Select_Click(object sender, EventArgs e)
        {
            List<DataFeed.SymbolSelection> lstSymbolSelection;

            {
                object obj;

                obj = AppDomain.CurrentDomain.GetData("DataFeed");

                // If no feed is registered, or the object is not an IDataFeed, the click silently
                // does nothing.
                if(!(obj is DataFeed.IDataFeed datafeed))
                    return;

                // The current primary symbol is passed in, and it is null before the first
                // successful pick.
                lstSymbolSelection = datafeed.SelectSymbols(0, primarySymbol, null);

                // A null or empty list, or a null first entry, leaves the previous selection and
                // label unchanged; entries after the first are ignored.
                if(lstSymbolSelection == null || lstSymbolSelection.Count < 1)
                    return;

                if(lstSymbolSelection[0] == null)
                    return; //go away

                primarySymbol = lstSymbolSelection[0];
                tbAsset01.Text = primarySymbol.Name;
            }
        }

        private void tbAsset02Select_Click(object sender, EventArgs e)
        {
            List<DataFeed.SymbolSelection> lstSymbolSelection;

            {
                object obj;

                obj = AppDomain.CurrentDomain.GetData("DataFeed");

                if(!(obj is DataFeed.IDataFeed datafeed))
                    return;

                // Mirrors the primary handler step for step but reads and writes only the
                // secondary symbol and its label.
                lstSymbolSelection = datafeed.SelectSymbols(0, secondarySymbol, null);

                if(lstSymbolSelection == null || lstSymbolSelection.Count < 1)
                    return;

                if(lstSymbolSelection[0] == null)
                    return; //go away

                secondarySymbol = lstSymbolSelection[0];
                tbAsset02.Text = secondarySymbol.Name;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container holds the ambient style manager created with it in
            // InitializeComponent; child controls are released by base.Dispose.
            if(disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CointegrationMonitorForm));
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            groupPanelPrimary = new DevComponents.DotNetBar.Controls.GroupPanel();
            panelExPrimary = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanelPrimary = new beeUI.beeTableLayoutPanel();
            labelPrimaryCaption = new System.Windows.Forms.Label();
            tbAsset01 = new System.Windows.Forms.Label();
            labelFirstThreshold = new System.Windows.Forms.Label();
            tbAsset01Select = new DevComponents.DotNetBar.ButtonX();
            diFirstThreshold = new beeUI.beeDoubleInput();
            btnSetAsset = new DevComponents.DotNetBar.ButtonX();
            btnCancel = new DevComponents.DotNetBar.ButtonX();
            groupPanelSecondary = new DevComponents.DotNetBar.Controls.GroupPanel();
            panelExSecondary = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanelSecondary = new beeUI.beeTableLayoutPanel();
            labelSecondaryCaption = new System.Windows.Forms.Label();
            tbAsset02 = new System.Windows.Forms.Label();
            labelSecondThreshold = new System.Windows.Forms.Label();
            tbAsset02Select = new DevComponents.DotNetBar.ButtonX();
            diSecondThreshold = new beeUI.beeDoubleInput();
            panelExMain = new DevComponents.DotNetBar.PanelEx();
            styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(components);
            tableLayoutPanelMain.SuspendLayout();
            groupPanelPrimary.SuspendLayout();
            panelExPrimary.SuspendLayout();
            tableLayoutPanelPrimary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(diFirstThreshold)).BeginInit();
            groupPanelSecondary.SuspendLayout();
            panelExSecondary.SuspendLayout();
            tableLayoutPanelSecondary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(diSecondThreshold)).BeginInit();
            panelExMain.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.BackColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(tableLayoutPanelMain, "tableLayoutPanelMain");
            tableLayoutPanelMain.Controls.Add(groupPanelPrimary, 1, 1);
            tableLayoutPanelMain.Controls.Add(btnSetAsset, 2, 4);
            tableLayoutPanelMain.Controls.Add(btnCancel, 3, 4);
            tableLayoutPanelMain.Controls.Add(groupPanelSecondary, 1, 2);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // groupPanelPrimary
            // 
            groupPanelPrimary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tableLayoutPanelMain.SetColumnSpan(groupPanelPrimary, 3);
            groupPanelPrimary.Controls.Add(panelExPrimary);
            groupPanelPrimary.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(groupPanelPrimary, "groupPanelPrimary");
            groupPanelPrimary.Name = "groupPanelPrimary";
            groupPanelPrimary.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanelPrimary.Style.BackColorGradientAngle = 90;
            groupPanelPrimary.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanelPrimary.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelPrimary.Style.BorderBottomWidth = 1;
            groupPanelPrimary.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanelPrimary.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelPrimary.Style.BorderLeftWidth = 1;
            groupPanelPrimary.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelPrimary.Style.BorderRightWidth = 1;
            groupPanelPrimary.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelPrimary.Style.BorderTopWidth = 1;
            groupPanelPrimary.Style.CornerDiameter = 4;
            groupPanelPrimary.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanelPrimary.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanelPrimary.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanelPrimary.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanelPrimary.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanelPrimary.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // panelExPrimary
            // 
            panelExPrimary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelExPrimary.Controls.Add(tableLayoutPanelPrimary);
            panelExPrimary.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panelExPrimary, "panelExPrimary");
            panelExPrimary.Name = "panelExPrimary";
            panelExPrimary.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelExPrimary.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelExPrimary.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelExPrimary.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelExPrimary.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelExPrimary.Style.GradientAngle = 90;
            // 
            // tableLayoutPanelPrimary
            // 
            resources.ApplyResources(tableLayoutPanelPrimary, "tableLayoutPanelPrimary");
            tableLayoutPanelPrimary.Controls.Add(labelPrimaryCaption, 1, 1);
            tableLayoutPanelPrimary.Controls.Add(tbAsset01, 1, 2);
            tableLayoutPanelPrimary.Controls.Add(labelFirstThreshold, 1, 3);
            tableLayoutPanelPrimary.Controls.Add(tbAsset01Select, 2, 1);
            tableLayoutPanelPrimary.Controls.Add(diFirstThreshold, 2, 3);
            tableLayoutPanelPrimary.Name = "tableLayoutPanelPrimary";
            // 
            // labelPrimaryCaption
            // 
            resources.ApplyResources(labelPrimaryCaption, "labelPrimaryCaption");
            labelPrimaryCaption.Name = "labelPrimaryCaption";
            // 
            // tbAsset01
            // 
            resources.ApplyResources(tbAsset01, "tbAsset01");
            tableLayoutPanelPrimary.SetColumnSpan(tbAsset01, 3);
            styleManagerAmbient.SetEnableAmbientSettings(tbAsset01, DevComponents.DotNetBar.eAmbientSettings.All);
            tbAsset01.ForeColor = System.Drawing.Color.Yellow;
            tbAsset01.Name = "tbAsset01";
            // 
            // labelFirstThreshold
            // 
            resources.ApplyResources(labelFirstThreshold, "labelFirstThreshold");
            labelFirstThreshold.Name = "labelFirstThreshold";
            // 
            // tbAsset01Select
            // 
            tbAsset01Select.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(tbAsset01Select, "tbAsset01Select");
            tbAsset01Select.Name = "tbAsset01Select";
            tbAsset01Select.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tbAsset01Select.Click += new System.EventHandler(tbAsset01Select_Click);
            // 
            // diFirstThreshold
            // 
            diFirstThreshold.AutoSetDisplayFormat = true;
            diFirstThreshold.AutoSetIncrement = false;
            diFirstThreshold.BackgroundStyle.Class = "InputBackground";
            diFirstThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diFirstThreshold.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diFirstThreshold.DisplayFormat = "0.00";
            resources.ApplyResources(diFirstThreshold, "diFirstThreshold");
            diFirstThreshold.Increment = 1D;
            diFirstThreshold.Name = "diFirstThreshold";
            diFirstThreshold.ShowUpDown = true;
            diFirstThreshold.Value = 1D;
            diFirstThreshold.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            // 
            // btnSetAsset
            // 
            btnSetAsset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnSetAsset, "btnSetAsset");
            btnSetAsset.Name = "btnSetAsset";
            btnSetAsset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnSetAsset.Click += new System.EventHandler(btnSetAsset_Click);
            // 
            // btnCancel
            // 
            btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // groupPanelSecondary
            // 
            groupPanelSecondary.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanelSecondary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tableLayoutPanelMain.SetColumnSpan(groupPanelSecondary, 3);
            groupPanelSecondary.Controls.Add(panelExSecondary);
            groupPanelSecondary.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(groupPanelSecondary, "groupPanelSecondary");
            groupPanelSecondary.Name = "groupPanelSecondary";
            groupPanelSecondary.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanelSecondary.Style.BackColorGradientAngle = 90;
            groupPanelSecondary.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanelSecondary.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelSecondary.Style.BorderBottomWidth = 1;
            groupPanelSecondary.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanelSecondary.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelSecondary.Style.BorderLeftWidth = 1;
            groupPanelSecondary.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelSecondary.Style.BorderRightWidth = 1;
            groupPanelSecondary.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelSecondary.Style.BorderTopWidth = 1;
            groupPanelSecondary.Style.CornerDiameter = 4;
            groupPanelSecondary.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanelSecondary.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanelSecondary.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanelSecondary.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanelSecondary.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanelSecondary.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // panelExSecondary
            // 
            panelExSecondary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelExSecondary.Controls.Add(tableLayoutPanelSecondary);
            panelExSecondary.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panelExSecondary, "panelExSecondary");
            panelExSecondary.Name = "panelExSecondary";
            panelExSecondary.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelExSecondary.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelExSecondary.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelExSecondary.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelExSecondary.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelExSecondary.Style.GradientAngle = 90;
            // 
            // tableLayoutPanelSecondary
            // 
            resources.ApplyResources(tableLayoutPanelSecondary, "tableLayoutPanelSecondary");
            tableLayoutPanelSecondary.Controls.Add(labelSecondaryCaption, 1, 1);
            tableLayoutPanelSecondary.Controls.Add(tbAsset02, 1, 2);
            tableLayoutPanelSecondary.Controls.Add(labelSecondThreshold, 1, 3);
            tableLayoutPanelSecondary.Controls.Add(tbAsset02Select, 2, 1);
            tableLayoutPanelSecondary.Controls.Add(diSecondThreshold, 2, 3);
            tableLayoutPanelSecondary.Name = "tableLayoutPanelSecondary";
            // 
            // labelSecondaryCaption
            // 
            resources.ApplyResources(labelSecondaryCaption, "labelSecondaryCaption");
            labelSecondaryCaption.Name = "labelSecondaryCaption";
            // 
            // tbAsset02
            // 
            resources.ApplyResources(tbAsset02, "tbAsset02");
            tableLayoutPanelSecondary.SetColumnSpan(tbAsset02, 3);
            styleManagerAmbient.SetEnableAmbientSettings(tbAsset02, DevComponents.DotNetBar.eAmbientSettings.All);
            tbAsset02.ForeColor = System.Drawing.Color.Yellow;
            tbAsset02.Name = "tbAsset02";
            // 
            // labelSecondThreshold
            // 
            resources.ApplyResources(labelSecondThreshold, "labelSecondThreshold");
            labelSecondThreshold.Name = "labelSecondThreshold";
            // 
            // tbAsset02Select
            // 
            tbAsset02Select.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(tbAsset02Select, "tbAsset02Select");
            tbAsset02Select.Name = "tbAsset02Select";
            tbAsset02Select.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tbAsset02Select.Click += new System.EventHandler(tbAsset02Select_Click);
            // 
            // diSecondThreshold
            // 
            diSecondThreshold.AutoSetDisplayFormat = true;
            diSecondThreshold.AutoSetIncrement = false;
            diSecondThreshold.BackgroundStyle.Class = "InputBackground";
            diSecondThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diSecondThreshold.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diSecondThreshold.DisplayFormat = "0.00";
            resources.ApplyResources(diSecondThreshold, "diSecondThreshold");
            diSecondThreshold.Increment = 1D;
            diSecondThreshold.Name = "diSecondThreshold";
            diSecondThreshold.ShowUpDown = true;
            diSecondThreshold.Value = 1D;
            diSecondThreshold.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            // 
            // panelExMain
            // 
            panelExMain.CanvasColor = System.Drawing.SystemColors.Control;
            panelExMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelExMain.Controls.Add(tableLayoutPanelMain);
            panelExMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panelExMain, "panelExMain");
            panelExMain.Name = "panelExMain";
            panelExMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelExMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelExMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelExMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelExMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelExMain.Style.GradientAngle = 90;
            // 
            // CointegrationMonitorForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            Controls.Add(panelExMain);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CointegrationMonitorForm";
            tableLayoutPanelMain.ResumeLayout(false);
            groupPanelPrimary.ResumeLayout(false);
            panelExPrimary.ResumeLayout(false);
            tableLayoutPanelPrimary.ResumeLayout(false);
            tableLayoutPanelPrimary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(diFirstThreshold)).EndInit();
            groupPanelSecondary.ResumeLayout(false);
            panelExSecondary.ResumeLayout(false);
            tableLayoutPanelSecondary.ResumeLayout(false);
            tableLayoutPanelSecondary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(diSecondThreshold)).EndInit();
            panelExMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }

    partial class CointegrationMonitorForm
    {
        private void btnSetAsset_Click(object sender, EventArgs e)
        {
            // Returning without setting DialogResult keeps the dialog open so the user can still
            // pick the missing asset.
            if(primarySymbol == null || secondarySymbol == null)
            {
                MessageBoxEx.Show("Select both assets first.", "Assets");
                return;
            }

            // Thresholds are copied only here, so cancelling keeps the values from the last OK, or
            // 1.
            firstThreshold = diFirstThreshold.Value;
            secondThreshold = diSecondThreshold.Value;

            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
