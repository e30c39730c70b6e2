/*
 * A modal dialog that builds four panels from its constructor arguments and docks each into its
 * own tab: chart settings, font selection, a single-value parameter panel and a list-value
 * parameter panel. Tabs whose inputs the caller did not supply are removed before the dialog is
 * shown. On OK it calls ReadSettings on the chart settings control and a load method on each
 * parameter panel whose tab is still present, then sets DialogResult.OK. The caller reads the
 * results afterwards through the read-only properties, which forward to the panels or return a
 * default when a panel field is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace App.Optimization
{
    internal sealed class OptimizationForm : MetroForm
    {
        private ChartSettingsControl ctlChartSettings;
        private IContainer components;
        private ButtonX btnOK;
        private ButtonX btnCancel;
        private beeTableLayoutPanel tlpMain;
        private SuperTabControl sidebar;
        private SuperTabControlPanel superTabControlPanel11;
        private SuperTabItem superTabItem11;
        private SuperTabControlPanel superTabControlPanel21;
        private SuperTabItem superTabItem2;
        private SuperTabControlPanel superTabControlPanel31;
        private SuperTabItem superTabItem1;
        private SuperTabControlPanel superTabControlPanel41;
        private SuperTabItem superTabItem4;
        private PanelEx settingsPanel;
        private ctlFontSelection ctlFontSelection1;
        private ParameterPanel parameterPanel;
        private OptimizationParameterPanel optimizationParameterPanel;

        /// <summary>
        /// Forwards the chart settings control's LineColor, or Transparent when that control is
        /// absent.
        /// </summary>
        public Color BackgroundTint
        {
            get
            {
                if (ctlChartSettings != null)
                {
                    return ctlChartSettings.LineColor;
                }
                return Color.Transparent;
            }
        }

        public int RowCount
        {
            get
            {
                if (ctlChartSettings != null)
                {
                    return ctlChartSettings.SelectedIndex;
                }
                return 0;
            }
        }

        /// <summary>
        /// The fallback here is 1, unlike the 0 used by RowCount and Ratio.
        /// </summary>
        public int Depth
        {
            get
            {
                if (ctlChartSettings != null)
                {
                    return ctlChartSettings.InitialValue;
                }
                return 1;
            }
        }

        public bool IsLocked
        {
            get
            {
                if (ctlChartSettings != null)
                {
                    return ctlChartSettings.IsChecked;
                }
                return false;
            }
        }

        /// <summary>
        /// Falls back to the form's own Font, so callers get a usable font whenever the selection
        /// control is absent.
        /// </summary>
        public Font PreviewFont
        {
            get
            {
                if (ctlFontSelection1 != null)
                {
                    return ctlFontSelection1.SelectedFont;
                }
                return this.Font;
            }
        }

        public double Ratio
        {
            get
            {
                if (parameterPanel != null)
                {
                    return parameterPanel.ParameterValue;
                }
                return 0d;
            }
        }

        /// <summary>
        /// Returns the panel's list object itself, so changes a caller makes to it also change the
        /// panel's list. The fallback is a new empty list on every call.
        /// </summary>
        public List<double> Values
        {
            get
            {
                if (optimizationParameterPanel != null)
                {
                    return optimizationParameterPanel.values;
                }
                return new List<double>();
            }
        }

        /// <summary>
        /// The same arguments go unchanged to all three settings panels, and scaleFont also seeds
        /// the font selection control. Several optional arguments decide which tabs survive.
        /// </summary>
        public OptimizationForm(Color backcolor
            , int DecimalPlaces
            , int maxOrderQuantity
            , bool isOptimizationMode
            , Font scaleFont = null
			, double? chartHeight = null
            , bool symbolChartVisibility = false
            , List<double> indicatorsHeight = null
            , bool displayDarkScrollbarsOption = false
			, bool displayCappedTrendLineOption = false
			)
        {
            // Must run first, because it creates the tab panels and tab items that the lines below
            // fill and remove.
            InitializeComponent();
            string iconFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "optimization.ico");
            // If the icon file is missing next to the executable, the form keeps its default icon
            // without raising an error.
            if (File.Exists(iconFilePath))
            {
                this.Icon = new Icon(iconFilePath);
            }

            ctlChartSettings = new ChartSettingsControl(backcolor, DecimalPlaces, maxOrderQuantity, isOptimizationMode, scaleFont, chartHeight, symbolChartVisibility, indicatorsHeight, displayDarkScrollbarsOption, displayCappedTrendLineOption);
            ctlChartSettings.Dock = DockStyle.Fill;
            ctlFontSelection1 = new ctlFontSelection(scaleFont);
            ctlFontSelection1.Dock = DockStyle.Fill;
            parameterPanel = new ParameterPanel(backcolor, DecimalPlaces, maxOrderQuantity, isOptimizationMode, scaleFont, chartHeight, symbolChartVisibility, indicatorsHeight, displayDarkScrollbarsOption, displayCappedTrendLineOption);
            parameterPanel.Dock = DockStyle.Fill;
            optimizationParameterPanel = new OptimizationParameterPanel(backcolor, DecimalPlaces, maxOrderQuantity, isOptimizationMode, scaleFont, chartHeight, symbolChartVisibility, indicatorsHeight, displayDarkScrollbarsOption, displayCappedTrendLineOption);
            optimizationParameterPanel.Dock = DockStyle.Fill;

            superTabControlPanel11.Controls.Add(ctlChartSettings);
            superTabControlPanel41.Controls.Add(ctlFontSelection1);
            superTabControlPanel21.Controls.Add(parameterPanel);
            superTabControlPanel31.Controls.Add(optimizationParameterPanel);

            this.sidebar.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Chooses a glyph colour that contrasts with the canvas: a luminance of 200 (above
            // 127) gives black, and 90 gives white.
            this.sidebar.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;

            // The font tab stays only in optimization mode and only when a preview font is
            // available.
            if (!isOptimizationMode || PreviewFont == null)
            {
                this.sidebar.Tabs.Remove(superTabItem4);
            }

            // The single-value parameter tab needs a chart height. For example, a null chartHeight
            // removes it.
            if (!chartHeight.HasValue)
            {
                this.sidebar.Tabs.Remove(superTabItem2);
            }

            // The list tab needs symbolChartVisibility set and exactly five indicator heights. A
            // list of four removes the tab, and so does a null list.
            if (!symbolChartVisibility || indicatorsHeight == null || indicatorsHeight.Count != 5)
            {
                this.sidebar.Tabs.Remove(superTabItem1);
            }

            // Set again after the removals. superTabItem11 is first in the tab order and is never
            // removed, so index 0 is always the chart settings tab.
            this.sidebar.SelectedTabIndex = 0;
		}

        /// <summary>
        /// btnOK has no DialogResult of its own, so the dialog closes only when the last line runs.
        /// An exception from any load call leaves the result unset and the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ctlChartSettings.ReadSettings();
            // Checking tab membership keeps panels whose tabs were removed from being read.
            if (sidebar.Tabs.Contains(superTabItem2))
            {
                parameterPanel.LoadValue();
            }

			if (sidebar.Tabs.Contains(superTabItem1))
			{
				optimizationParameterPanel.LoadValues();
			}

			DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptimizationForm));
            this.btnOK = new ButtonX();
            this.btnCancel = new ButtonX();
            this.tlpMain = new beeTableLayoutPanel();
            this.sidebar = new SuperTabControl();
            this.superTabControlPanel11 = new SuperTabControlPanel();
            this.superTabItem11 = new SuperTabItem();
            this.superTabControlPanel31 = new SuperTabControlPanel();
            this.superTabItem1 = new SuperTabItem();
            this.superTabControlPanel21 = new SuperTabControlPanel();
            this.superTabItem2 = new SuperTabItem();
            this.superTabControlPanel41 = new SuperTabControlPanel();
            this.superTabItem4 = new SuperTabItem();
            this.settingsPanel = new PanelEx();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sidebar)).BeginInit();
            this.sidebar.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.sidebar, 0, 0);
            this.tlpMain.Controls.Add(this.btnCancel, 3, 2);
            this.tlpMain.Controls.Add(this.btnOK, 1, 2);
            this.tlpMain.Name = "tlpMain";
            // 
            // sidebar
            // 
            this.sidebar.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tlpMain.SetColumnSpan(this.sidebar, 5);
            this.sidebar.ControlBox.CloseBox.Name = "";
            this.sidebar.ControlBox.MenuBox.Name = "";
            this.sidebar.ControlBox.Name = "";
            this.sidebar.ControlBox.SubItems.AddRange(new BaseItem[]
            {
                this.sidebar.ControlBox.MenuBox,
                this.sidebar.ControlBox.CloseBox
            });
            this.sidebar.Controls.Add(this.superTabControlPanel11);
            this.sidebar.Controls.Add(this.superTabControlPanel31);
            this.sidebar.Controls.Add(this.superTabControlPanel21);
            this.sidebar.Controls.Add(this.superTabControlPanel41);
            resources.ApplyResources(this.sidebar, "sidebar");
            this.sidebar.Name = "sidebar";
            this.sidebar.ReorderTabsEnabled = true;
            this.sidebar.SelectedTabIndex = 0;
            this.sidebar.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.sidebar.Tabs.AddRange(new BaseItem[]
            {
                this.superTabItem11,
                this.superTabItem4,
                this.superTabItem2,
                this.superTabItem1
            });
            this.sidebar.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // superTabControlPanel11
            // 
            resources.ApplyResources(this.superTabControlPanel11, "superTabControlPanel11");
            this.superTabControlPanel11.Name = "superTabControlPanel11";
            this.superTabControlPanel11.TabItem = this.superTabItem11;
            // 
            // superTabItem11
            // 
            this.superTabItem11.AttachedControl = this.superTabControlPanel11;
            this.superTabItem11.GlobalItem = false;
            this.superTabItem11.Name = "superTabItem11";
            this.superTabItem11.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.superTabItem11, "superTabItem11");
            // 
            // superTabControlPanel31
            // 
            resources.ApplyResources(this.superTabControlPanel31, "superTabControlPanel31");
            this.superTabControlPanel31.Name = "superTabControlPanel31";
            this.superTabControlPanel31.TabItem = this.superTabItem1;
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.superTabControlPanel31;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            this.superTabItem1.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.superTabItem1, "superTabItem1");
            // 
            // superTabControlPanel21
            // 
            resources.ApplyResources(this.superTabControlPanel21, "superTabControlPanel21");
            this.superTabControlPanel21.Name = "superTabControlPanel21";
            this.superTabControlPanel21.TabItem = this.superTabItem2;
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel21;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            this.superTabItem2.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            // 
            // superTabControlPanel41
            // 
            resources.ApplyResources(this.superTabControlPanel41, "superTabControlPanel41");
            this.superTabControlPanel41.Name = "superTabControlPanel41";
            this.superTabControlPanel41.TabItem = this.superTabItem4;
            // 
            // superTabItem4
            // 
            this.superTabItem4.AttachedControl = this.superTabControlPanel41;
            this.superTabItem4.GlobalItem = false;
            this.superTabItem4.Name = "superTabItem4";
            this.superTabItem4.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.superTabItem4, "superTabItem4");
            // 
            // settingsPanel
            // 
            this.settingsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.settingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.settingsPanel.Controls.Add(this.tlpMain);
            this.settingsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.settingsPanel, "settingsPanel");
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.settingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.settingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.settingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.settingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.settingsPanel.Style.GradientAngle = 90;
            // 
            // OptimizationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.settingsPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectChartGroup";
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sidebar)).EndInit();
            this.sidebar.ResumeLayout(false);
            this.settingsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
                
        #endregion
    }
}
