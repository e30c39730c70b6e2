/*
 * Shows a tabbed dialog for editing a strategy's settings: a settings tab is always present, and a
 * broker-costs tab and a results tab are added unless the caller asks to hide them. Each tab hosts
 * a control that is handed the same StrategySettings object. On OK, every hosted control writes
 * its values back into that object and the dialog closes with DialogResult.OK; Cancel closes
 * without collecting anything. The class also holds static helpers that forward calls to chart,
 * script, combo-box and order APIs, and two structs that group control references with a few
 * values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;

namespace App.ChartSettings
{
    internal sealed class StrategySettingsDialog : RibbonForm
    {
        /// <summary>
        /// Stays null when the constructor runs with HideAll set, so every use checks for null
        /// first.
        /// </summary>
        private readonly miraFen.ctlStrategySettingsBrokerCosts mCtlBrokerCosts;
        /// <summary>
        /// Holds the IsOpeningPosition flag that the constructor also passes to each hosted
        /// control.
        /// </summary>
        private bool m_IsLocked;
        /// <summary>
        /// The same object the constructor received; the OK button reassigns it from ApplySettings,
        /// which returns this same reference or null.
        /// </summary>
        public calneVo.StrategySettings Settings;
        private IContainer components;
        private beeUI.beeTableLayoutPanel tblContainer;
        private RibbonControl ribbonBar;
        private QatCustomizeItem qatCustomizeItem1;
        private SuperTabControl tabStrategySettings;
        private SuperTabControlPanel pnlResults;
        private SuperTabItem tabResults;
        private ButtonX btnCancel;
        private StrategySettingsPanel ctlSettings;
        /// <summary>
        /// Like mCtlBrokerCosts, this is created only when HideAll is false.
        /// </summary>
        private ControlBaseHelpers mCtlResults;
        private SuperTabControlPanel pnlSettings;
        private SuperTabItem tabItemStrategySettings;
        private SuperTabControlPanel pnlSignals;
        private SuperTabItem tabSignals;
        private ButtonX btnOk;
        private PanelEx panelEx1;

        public StrategySettingsDialog(calneVo.StrategySettings sts, DataFeed.SymbolSelection symbol, bool IsOpeningPosition, bool HideAll)
        {
            // Must run first, because the steps below add controls to panels and tab items that it
            // creates.
            InitializeComponent();

            // The icon path is the application base directory followed by two resolved string
            // parts.
            string feedIconUri = string.Concat(AppDomain.CurrentDomain.BaseDirectory, ThreeLineBreakStyleForm.DecodeString(1, 1420114960, 26), OptimizationTimeControl.ResolveString(8, null, 0, 1715413355));

            // If the file is absent, the form keeps the icon set by InitializeComponent.
            if (File.Exists(feedIconUri))
            {
                this.Icon = new Icon(feedIconUri);
            }

            // Created in every case, so ctlSettings is never null once the constructor has
            // finished.
            ctlSettings = new StrategySettingsPanel(sts, IsOpeningPosition);
            ctlSettings.Dock = DockStyle.Fill;

            this.pnlSettings.Controls.Add(ctlSettings);

            // With HideAll set, both panels and their tab items are hidden and the broker-costs
            // and results controls are never built.
            if (HideAll)
            {
                this.pnlSignals.Visible = false;
                this.pnlResults.Visible = false;
                this.tabSignals.Visible = false;
                this.tabResults.Visible = false;
            }
            else
            {
                // Only the broker-costs sub-object of the settings is passed here, while the
                // results control gets the whole settings object and the symbol.
                mCtlBrokerCosts = new miraFen.ctlStrategySettingsBrokerCosts(sts.BrokerCostsSettings, IsOpeningPosition);
                mCtlBrokerCosts.Dock = DockStyle.Fill;
                this.pnlSignals.Controls.Add(mCtlBrokerCosts);
                mCtlResults = new ControlBaseHelpers(sts, symbol, IsOpeningPosition);
                mCtlResults.Dock = DockStyle.Fill;
                this.pnlResults.Controls.Add(mCtlResults);
            }

            // The results tab hides only when its control exists and reports it cannot back-test
            // or optimise; when HideAll is set mCtlResults stays null and this check is skipped,
            // the tab item being hidden already.
            if (mCtlResults != null && !mCtlResults.IsBackTestOptimizeable())
            {
                this.tabResults.Visible = false;
            }

            this.Settings = sts;
            this.m_IsLocked = IsOpeningPosition;

            // Replaces the fixed gray (90,90,90) strip background that InitializeComponent sets
            // with the current metro canvas color.
            this.tabStrategySettings.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };

            // Picks a control-box glyph color that contrasts with the canvas: a canvas luminance
            // of 200 gives black, and 60 gives white.
            this.tabStrategySettings.TabStripColor.ControlBoxDefault.Image =
            calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;

            tabStrategySettings.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Returns false when the settings panel is absent; otherwise the panel's own
        /// IsBackTestOptimizeable check decides.
        /// </summary>
        public bool IsBrokerCostsValid()
        {
            return ctlSettings != null && ctlSettings.IsBackTestOptimizeable();
        }

        /// <summary>
        /// Pushes the edits into the settings object in a fixed order: the settings panel first,
        /// then broker costs and results if they exist. When Settings is null it returns null
        /// without touching any control.
        /// </summary>
        private calneVo.StrategySettings ApplySettings()
        {
            if (this.Settings == null)
                return null;

            this.ctlSettings.CollectSettings();

            if (mCtlBrokerCosts != null)
                mCtlBrokerCosts.ApplySettings();

            if (this.mCtlResults != null)
                this.mCtlResults.ApplySettings();

            return this.Settings;
        }

        /// <summary>
        /// Settings are collected before DialogResult is set, so a caller that reads Settings after
        /// an OK result sees the applied values.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Settings = ApplySettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Does not call ApplySettings, so nothing is collected from the hosted controls.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategySettingsDialog));
            SuperTabColorTable superTabColorTable = new SuperTabColorTable();
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable = new SuperTabLinearGradientColorTable();
            this.tblContainer = new beeUI.beeTableLayoutPanel();
            this.tabStrategySettings = new DevComponents.DotNetBar.SuperTabControl();
            this.pnlSettings = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemStrategySettings = new DevComponents.DotNetBar.SuperTabItem();
            this.pnlSignals = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabSignals = new DevComponents.DotNetBar.SuperTabItem();
            this.pnlResults = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabResults = new DevComponents.DotNetBar.SuperTabItem();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.ribbonBar = new DevComponents.DotNetBar.RibbonControl();
            this.qatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tblContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrategySettings)).BeginInit();
            this.tabStrategySettings.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblContainer
            // 
            this.tblContainer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tblContainer, "tblContainer");
            this.tblContainer.Controls.Add(this.tabStrategySettings, 0, 0);
            this.tblContainer.Controls.Add(this.btnOk, 1, 2);
            this.tblContainer.Controls.Add(this.btnCancel, 3, 2);
            this.tblContainer.Name = "tblContainer";
            // 
            // tabStrategySettings
            // 
            this.tabStrategySettings.BackColor = System.Drawing.Color.White;
            this.tabStrategySettings.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tblContainer.SetColumnSpan(this.tabStrategySettings, 5);
            this.tabStrategySettings.ControlBox.CloseBox.Name = "";
            this.tabStrategySettings.ControlBox.MenuBox.Name = "";
            this.tabStrategySettings.ControlBox.Name = "";
            this.tabStrategySettings.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabStrategySettings.ControlBox.MenuBox,
            this.tabStrategySettings.ControlBox.CloseBox});
            this.tabStrategySettings.Controls.Add(this.pnlSettings);
            this.tabStrategySettings.Controls.Add(this.pnlResults);
            this.tabStrategySettings.Controls.Add(this.pnlSignals);
            resources.ApplyResources(this.tabStrategySettings, "tabStrategySettings");
            this.tabStrategySettings.ForeColor = System.Drawing.Color.Black;
            this.tabStrategySettings.Name = "tabStrategySettings";
            this.tabStrategySettings.ReorderTabsEnabled = true;
            this.tabStrategySettings.SelectedTabIndex = 0;
            this.tabStrategySettings.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabStrategySettings.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabItemStrategySettings,
            this.tabSignals,
            this.tabResults});
            superTabLinearGradientColorTable.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(90, 90, 90)};
            superTabColorTable.Background = superTabLinearGradientColorTable;
            this.tabStrategySettings.TabStripColor = superTabColorTable;
            this.tabStrategySettings.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // pnlSettings
            // 
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.TabItem = this.tabItemStrategySettings;
            // 
            // tabItemStrategySettings
            // 
            this.tabItemStrategySettings.AttachedControl = this.pnlSettings;
            this.tabItemStrategySettings.GlobalItem = false;
            this.tabItemStrategySettings.Name = "tabSimulatorSettings";
            this.tabItemStrategySettings.TabColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.tabItemStrategySettings, "tabSimulatorSettings");
            // 
            // pnlSignals
            // 
            resources.ApplyResources(this.pnlSignals, "pnlSignals");
            this.pnlSignals.Name = "pnlSignals";
            this.pnlSignals.TabItem = this.tabSignals;
            // 
            // tabSignals
            // 
            this.tabSignals.AttachedControl = this.pnlSignals;
            this.tabSignals.GlobalItem = false;
            this.tabSignals.Name = "tabSignals";
            this.tabSignals.TabColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.tabSignals, "tabSignals");
            // 
            // pnlResults
            // 
            resources.ApplyResources(this.pnlResults, "pnlResults");
            this.pnlResults.Name = "pnlResults";
            this.pnlResults.TabItem = this.tabResults;
            // 
            // tabResults
            // 
            this.tabResults.AttachedControl = this.pnlResults;
            this.tabResults.GlobalItem = false;
            this.tabResults.Name = "tabResults";
            this.tabResults.TabColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.tabResults, "tabResults");
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ribbonBar
            // 
            this.ribbonBar.BackColor = System.Drawing.Color.White;
            this.ribbonBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar.CaptionVisible = true;
            resources.ApplyResources(this.ribbonBar, "ribbonBar");
            this.ribbonBar.ForeColor = System.Drawing.Color.Black;
            this.ribbonBar.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonBar.Name = "ribbonBar";
            this.ribbonBar.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.qatCustomizeItem1});
            this.ribbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar.SystemText.MaximizeRibbonText = resources.GetString("ribbonBar.SystemText.MaximizeRibbonText");
            this.ribbonBar.SystemText.MinimizeRibbonText = resources.GetString("ribbonBar.SystemText.MinimizeRibbonText");
            this.ribbonBar.SystemText.QatAddItemText = resources.GetString("ribbonBar.SystemText.QatAddItemText");
            this.ribbonBar.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonBar.SystemText.QatCustomizeMenuLabel");
            this.ribbonBar.SystemText.QatCustomizeText = resources.GetString("ribbonBar.SystemText.QatCustomizeText");
            this.ribbonBar.SystemText.QatDialogAddButton = resources.GetString("ribbonBar.SystemText.QatDialogAddButton");
            this.ribbonBar.SystemText.QatDialogCancelButton = resources.GetString("ribbonBar.SystemText.QatDialogCancelButton");
            this.ribbonBar.SystemText.QatDialogCaption = resources.GetString("ribbonBar.SystemText.QatDialogCaption");
            this.ribbonBar.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonBar.SystemText.QatDialogCategoriesLabel");
            this.ribbonBar.SystemText.QatDialogOkButton = resources.GetString("ribbonBar.SystemText.QatDialogOkButton");
            this.ribbonBar.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonBar.SystemText.QatDialogPlacementCheckbox");
            this.ribbonBar.SystemText.QatDialogRemoveButton = resources.GetString("ribbonBar.SystemText.QatDialogRemoveButton");
            this.ribbonBar.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonBar.SystemText.QatPlaceAboveRibbonText");
            this.ribbonBar.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonBar.SystemText.QatPlaceBelowRibbonText");
            this.ribbonBar.SystemText.QatRemoveItemText = resources.GetString("ribbonBar.SystemText.QatRemoveItemText");
            this.ribbonBar.TabGroupHeight = 14;
            // 
            // qatCustomizeItem1
            // 
            this.qatCustomizeItem1.Name = "qatCustomizeItem1";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tblContainer);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // StrategySettingsDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.ribbonBar);
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "FormOpenPositionSettings";
            this.tblContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabStrategySettings)).EndInit();
            this.tabStrategySettings.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// resource resolver is registered before InitializeComponent loads resources.
        /// </summary>
        static StrategySettingsDialog()
        {
            EditDataDialog.RegisterResourceResolver();
        }

        /// <summary>
        /// The text argument is cast to string through object, so passing any other reference type
        /// throws InvalidCastException.
        /// </summary>
        internal static void FillComboBox<T0, T1>(T1 comboBox, T0 text, int value, char unusedA, short unusedB) where T0 : class where T1 : DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            beeUI.ComboItem.AddComboItem(comboBox, (string)(object)text, value);
        }

        /// <summary>
        /// Returns the assembly that contains this class.
        /// </summary>
        internal static Assembly GetHostAssembly(short unusedA, short unusedB)
        {
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Reads the up color straight from the given Three Line Break parameters.
        /// </summary>
        internal static unvell.D2DLib.D2DColor GetUpColor<T0>(T0 parameters, char unusedA, short unusedB) where T0 : StockChartDX.ThreeLineBreakParameters
        {
            return parameters.UpColor;
        }

        /// <summary>
        /// Writes the price source directly onto the given Renko parameters.
        /// </summary>
        internal static void SetPriceSource<T0>(T0 parameters, StockChartDX.RenkoParameters.PriceSourceEnum source, char unusedA, int unusedB) where T0 : StockChartDX.RenkoParameters
        {
            parameters.PriceSource = source;
        }

        /// <summary>
        /// The key and text arguments are cast to string the same way as in FillComboBox, then all
        /// other arguments are passed to CreateLineStudy unchanged.
        /// </summary>
        internal static void AddLineStudy<T0, T1, T2>(T1 chart, T0 key, int panel, StockChartDX.ObjectType objectType, int x1, double y1, int x2, double y2, bool selectable, T2 text, short unusedA, char unusedB) where T0 : class where T1 : StockChartDX.StockChartControl where T2 : class
        {
            chart.CreateLineStudy((string)(object)key, panel, objectType, x1, y1, x2, y2, selectable, (string)(object)text);
        }

        /// <summary>
        /// The path argument receives whatever GetIndicator writes to its out parameter; the result
        /// is null when the returned object is not an IndicatorScript.
        /// </summary>
        internal static beeScripts.IndicatorScript LoadIndicatorScript<T0>(T0 name, ref string path, char unusedA, short unusedB) where T0 : class
        {
            object script = jallaLix.EditorFileList.GetIndicator((string)(object)name, out path);
            return script as beeScripts.IndicatorScript;
        }

        internal static bool IsValidPriceValue(double value, char unusedA, short unusedB)
        {
            return calneVo.Extensions.IsValidPrice(value);
        }

        /// <summary>
        /// Returns null when the lookup does not yield a RealMarketOrder.
        /// </summary>
        internal static DataFeed.RealMarketOrder FindMarketOrder(Guid id, int unusedA, char unusedB)
        {
            object order = DataFeed.RealMarketOrder.GetByID(id);
            return order as DataFeed.RealMarketOrder;
        }

        /// <summary>
        /// HasCrossHairs is static, so this applies to the chart control type rather than to one
        /// chart instance.
        /// </summary>
        internal static void SetCrossHairsVisible(bool visible, char unusedA, short unusedB)
        {
            StockChartDX.StockChartControl.HasCrossHairs = visible;
        }

        internal static bool IsAutoOptimizing<T0>(T0 param, int unusedA, short unusedB) where T0 : beeScripts.Param
        {
            return param.ISAutoOttimizzante;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder the fields, so this struct cannot be marshaled
        /// to unmanaged code with a fixed layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ViewControls
        {
            internal int Value;
            internal bool IsSet;
            internal int Index;
            internal string Text;
            internal System.Windows.Forms.DialogResult Result;
            internal beeUI.beeTableLayoutPanel MainLayout;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx FirstComboBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SecondComboBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX TextBox;
            internal beeUI.beeTableLayoutPanel ButtonLayout;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
        }

        /// <summary>
        /// Same automatic layout as ViewControls: it groups designer-style control references
        /// together with a count.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct DesignerControls
        {
            internal int Count;
            internal miraFen.ctlChart Chart;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.ToolTip ToolTip;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
            internal beeUI.beeTableLayoutPanel Layout;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeCheckBoxList CheckBoxList;
            internal DevComponents.DotNetBar.Controls.GroupPanel GroupPanel;
        }
    }
}
