/*
 * Hosts a hedge-frequency editor: a label and a numeric up-down input laid out in a table panel.
 * It is shown only for the Periodically hedge mode. A full redraw copies the strategy's stored
 * frequency into the input. SaveFrequency writes the input back and raises SettingsSaved, but only
 * when the value differs. Both paths do nothing unless a strategy and its settings are present and
 * the mode is Periodically. The static members are one-line forwarders to chart, grid, tab, editor
 * and settings objects; two of them use key and salt to choose which member they touch.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using beeUI;
using galdaLio;
using calneVo;

using DevComponents.DotNetBar;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Core;
using IxroLio.Payoff;

using DevComponents.DotNetBar.Metro;

namespace Charting
{
    /// <summary>
    /// Inherits the strategy field and the SettingsSaved event from ChartFactory, which both redraw
    /// and save rely on.
    /// </summary>
    internal sealed class HedgeFrequencyPanel : ChartFactory
    {
        private System.ComponentModel.IContainer components;
        private beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblFrequency;
        /// <summary>
        /// Created in the field initializer so it already exists when the constructor's
        /// InitializeComponent assigns its Input; a null holder here would throw there.
        /// </summary>
        private FrequencyInputHolder inptFrequency = new FrequencyInputHolder();

        public HedgeFrequencyPanel()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container once and clears it, so a second Dispose call skips
            // it.
            if (disposing) { if (components != null) { components.Dispose(); components = null; } }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Three guards return early without touching the input: no strategy, no settings object,
        /// or a hedge mode other than Periodically.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (strategy == null)
                return;

            var stgset = strategy.GetStrategySettings();

            if (stgset == null)
                return;

            if (stgset.HedgeFrequency != HedgeFrequency.Periodically)
                return;

            // Reads the value from strategy.Settings, while the mode check above reads the object
            // returned by GetStrategySettings.
            this.inptFrequency.Input.Value = strategy.Settings.HedgeFrequencyValue;
        }

        /// <summary>
        /// Mirrors the guards of INT_FullRedraw, so a save in any other hedge mode leaves settings
        /// untouched and raises no event.
        /// </summary>
        public void SaveFrequency()
        {
            if (strategy == null)
                return;
            
            var stgset = strategy.GetStrategySettings();

            if (stgset == null)
                return;

            if (stgset.HedgeFrequency != HedgeFrequency.Periodically)
                return;

            double frequencyValue = this.inptFrequency.Input.Value;

            // Any nonzero difference counts as a change. For example, stored 5 and input 5 skips
            // the write and the event, while stored 5 and input 6 writes 6 and raises
            // SettingsSaved.
            if (Math.Abs(stgset.HedgeFrequencyValue - frequencyValue) > double.Epsilon)
            {
                strategy.Settings.HedgeFrequencyValue = frequencyValue;

                SettingsSaved(this, EventArgs.Empty);
            }
        }

        public override void RefreshVisuals()
        {
        }

        public override void RefreshBindings()
        {
        }

        /// <summary>
        /// Layout and per-control property setting sit between SuspendLayout/BeginInit and
        /// EndInit/ResumeLayout, so the resource values and input settings are applied as one batch
        /// before layout runs.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeFrequencyPanel));

            this.tableLayoutPanel1 = new beeTableLayoutPanel();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.inptFrequency.Input = new beeUI.beeDoubleInput();


            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inptFrequency.Input)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.lblFrequency, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.inptFrequency.Input, 2, 1);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblFrequency
            // 
            resources.ApplyResources(this.lblFrequency, "lblFrequency");
            this.lblFrequency.Name = "lblFrequency";
           
            // 
            // inptFrequency
            // 
            this.inptFrequency.Input.AllowEmptyState = false;
            this.inptFrequency.Input.AutoOverwrite = false;
            this.inptFrequency.Input.BackgroundStyle.Class = "";
            this.inptFrequency.Input.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inptFrequency.Input.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.inptFrequency.Input.DisplayFormat = "";
            resources.ApplyResources(this.inptFrequency.Input, "inptFrequency");
            this.inptFrequency.Input.Increment = 1D;
            this.inptFrequency.Input.MinValue = 1D;
            this.inptFrequency.Input.Name = "inptFrequency";
            this.inptFrequency.Input.ShowUpDown = true;
            this.inptFrequency.Input.Value = 1D;
            this.inptFrequency.Input.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            // 
            // ctlSubviewSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlSubviewSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inptFrequency.Input)).EndInit();
            this.ResumeLayout(false);
        }

        internal static System.Drawing.Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key, int salt)
        {
            return parameters.CanvasColor;
        }

        internal static int GetLuminanceLevel(System.Drawing.Color color, char key, char salt)
        {
            return calneVo.Extensions.Luminance(color);
        }

        internal static Nevron.UI.WinForm.Controls.NRangeSlider GetRangeSlider<TArgs>(TArgs args, short key, int salt) where TArgs : Nevron.UI.WinForm.Controls.RangeSliderEventArgs
        {
            return (Nevron.UI.WinForm.Controls.NRangeSlider)args.RangeSlider;
        }

        internal static System.Windows.Forms.Form GetActiveForm(short key, short salt)
        {
            return System.Windows.Forms.Form.ActiveForm;
        }

        internal static void SetLineDashStyle<TGrid>(TGrid grid, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle style, int key, int salt) where TGrid : System.Windows.Forms.DataVisualization.Charting.Grid
        {
            grid.LineDashStyle = style;
        }

        /// <summary>
        /// Returns VerifyOptionBidAskSpread only when salt XOR key equals 83, and GlobalHedgeEnable
        /// otherwise. For example, key 'A' (65) with salt 18 gives 65^18 = 83, so 83 - 82 = 1
        /// selects the spread flag.
        /// </summary>
        internal static bool IsHedgeConfigured<TSettings>(TSettings settings, char key, int salt) where TSettings : galdaLio.StrategySettings
        {
            if (((salt ^ key) - 82) == 1)
                return settings.VerifyOptionBidAskSpread;

            return settings.GlobalHedgeEnable;
        }

        internal static void SetGlobalHedgeEnable<TSettings>(TSettings settings, bool enabled, short key, char salt) where TSettings : galdaLio.StrategySettings
        {
            settings.GlobalHedgeEnable = enabled;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.HitTestResult HitTestChart<TChart>(TChart chart, int x, int y, int key, char salt) where TChart : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            return chart.HitTest(x, y);
        }

        internal static void BuildRowCells<TRow, TPanel>(TRow row, TPanel panel, int key, short salt) where TRow : DevComponents.DotNetBar.SuperGrid.GridRow where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            beeUI.GenericColumnTag.CreateRowCells(row, panel);
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<TArgs>(TArgs args, int key, int salt) where TArgs : DevComponents.DotNetBar.SuperGrid.GridCellEventArgs
        {
            return args.GridCell;
        }

        /// <summary>
        /// The name goes through object to string, so a non-string argument throws
        /// InvalidCastException. A feed that does not implement IDataFeed comes back as null
        /// through the as cast.
        /// </summary>
        internal static DataFeed.IDataFeed GetDataFeed<TName>(TName name, int key, char salt) where TName : class
        {
            return DataFeed.DataManager.SelectDataFeed((string)(object)name) as DataFeed.IDataFeed;
        }

        internal static void SetTimerEnabled<TTimer>(TTimer timer, bool enabled, int key, short salt) where TTimer : System.Windows.Forms.Timer
        {
            timer.Enabled = enabled;
        }

        internal static int GetIntegerValue<TInput>(TInput input, char key, char salt) where TInput : DevComponents.Editors.IntegerInput
        {
            return input.Value;
        }

        /// <summary>
        /// key XOR salt equal to 1 sets AllowSelection instead of Visible. For example, key 'a'
        /// (97) with salt 96 gives 1, so selection is changed and visibility is left as it was.
        /// </summary>
        internal static void SetElementVisibility<TElement>(TElement element, bool value, char key, short salt) where TElement : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            if ((key ^ salt) == 1)
                element.AllowSelection = value;
            else
                element.Visible = value;
        }

        /// <summary>
        /// The text passes through object to string, so any TText other than string throws at the
        /// cast.
        /// </summary>
        internal static void SetNoRowsText<TText, TPanel>(TPanel panel, TText text, char key, short salt) where TText : class where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.NoRowsText = (string)(object)text;
        }

        internal static galdaLio.AutoOrdersPlaceMode GetHedgingPlaceMode<TSettings>(TSettings settings, char key, int salt) where TSettings : galdaLio.StrategySettings
        {
            return settings.HedgingPlaceMode;
        }

        internal static void SetSelectedTabIndex<TControl>(TControl control, int index, int key, char salt) where TControl : DevComponents.DotNetBar.SuperTabControl
        {
            control.SelectedTabIndex = index;
        }

        /// <summary>
        /// Casting both operands to Assembly makes the comparison use Assembly's inequality
        /// operator rather than the plain reference test a generic comparison would get.
        /// </summary>
        internal static bool AreAssembliesDifferent<TFirst, TSecond>(TFirst first, TSecond second, short key, char salt) where TFirst : System.Reflection.Assembly where TSecond : System.Reflection.Assembly
        {
            return (System.Reflection.Assembly)first != (System.Reflection.Assembly)second;
        }

        internal static void CopyContextData<TSource, TTarget>(TTarget target, TSource source, bool copyAll, short key, char salt) where TSource : galdaLio.StrategyContext where TTarget : galdaLio.StrategyContext
        {
            target.CopyUnderlyingData(source, copyAll);
        }

        internal static bool GetCrosshairState<TCharts>(TCharts charts, int key, int salt) where TCharts : IxroLio.Payoff.Controls.ctlChartsCompound
        {
            return charts.HasCrosshair;
        }

        internal static void SetButtonVisible<TButton>(TButton button, bool visible, int key, short salt) where TButton : DevComponents.Editors.InputButtonSettings
        {
            button.Visible = visible;
        }

        internal static int GetTextLength<TTextBox>(TTextBox textBox, short key, int salt) where TTextBox : System.Windows.Forms.TextBoxBase
        {
            return textBox.TextLength;
        }

        /// <summary>
        /// Sets only the left border width; the other three sides keep their current widths.
        /// </summary>
        internal static void SetBorderWidth<TStyle>(TStyle style, int width, char key, int salt) where TStyle : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderLeftWidth = width;
        }

        internal static DevComponents.DotNetBar.SuperTabItem GetSelectedTab<TControl>(TControl control, short key, int salt) where TControl : DevComponents.DotNetBar.SuperTabControl
        {
            return control.SelectedTab;
        }

        internal static bool IsItemEnabled<TItem>(TItem item, char key, short salt) where TItem : DevComponents.DotNetBar.BaseItem
        {
            return item.Enabled;
        }

        /// <summary>
        /// Passes the id boxed as object, and the as cast yields null when the lookup returns
        /// something other than a GridColumn.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn FindColumnById<TPanel, TGrid, TId>(TGrid grid, TId id, TPanel panel, short key, short salt) where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel where TGrid : beeUI.beeSuperGrid
        {
            return grid.GetColumnByID((object)id, panel) as DevComponents.DotNetBar.SuperGrid.GridColumn;
        }

        /// <summary>
        /// Groups the fields of a three-button table panel so they can be handed around as one
        /// object; the constructor assigns nothing, so every field starts null.
        /// </summary>
        internal sealed class ButtonPanelHolder
        {
            internal System.ComponentModel.IContainer components;
            internal beeUI.beeTableLayoutPanel tableLayout;
            internal DevComponents.DotNetBar.ButtonX firstButton;
            internal DevComponents.DotNetBar.ButtonX secondButton;
            internal DevComponents.DotNetBar.ButtonX thirdButton;
            internal DevComponents.DotNetBar.PanelEx panel;

            internal ButtonPanelHolder()
            {
            }
        }

        /// <summary>
        /// Wraps the frequency input so the panel reaches it through one reference, filled in by
        /// InitializeComponent.
        /// </summary>
        internal sealed class FrequencyInputHolder
        {
            internal beeUI.beeDoubleInput Input;

            internal FrequencyInputHolder()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order these three reference fields as it chooses, so
        /// nothing may depend on their memory order.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ComponentBundle
        {
            internal HedgeFrequencyEditor formPanel;
            internal System.ComponentModel.IContainer bundleComponents;
            internal System.Windows.Forms.Panel bundlePanel;
        }
    }
}
