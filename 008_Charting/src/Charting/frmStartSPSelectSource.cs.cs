/*
 * Shows a fixed-size dialog listing controllers from the shared trading room whose permission
 * matches one resolved value, and reports the one the user clicks. The constructor builds the
 * controls first, then loads an optional icon and fills the list. Each list item keeps its
 * ControllerItem in Tag, so the click handler can store it in the shared holder, set DialogResult
 * to OK and close. Callers then read SelectedController and ItemCount.
 */
namespace Charting
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using TradingRoom;

    internal sealed partial class ControllerSelectionForm : MetroForm
    {
        private IContainer components;
        private Label lblCaption;
        private PanelEx pnlMain;
        private ListViewEx lvControllers;
        /// <summary>
        /// Holds the layout panel, both buttons, the header column and the chosen controller;
        /// InitializeComponent assigns into it.
        /// </summary>
        private OrderRequest.ControlsHolder controls;

        public ControllerItem SelectedController
        {
            get
            {
                return this.controls.Controller;
            }
        }

        public int ItemCount
        {
            get
            {
                return this.lvControllers.Items.Count;
            }
        }

        public ControllerSelectionForm()
        {
            // Must precede InitializeComponent, which writes controls into this holder.
            this.controls = new OrderRequest.ControlsHolder();
            this.InitializeComponent();
            try
            {
                string iconPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, NumberHelper.Decode('\u009F', 1, typeof(NumberHelper.ScriptKey), 1390857195), beeChart.ctlStrategySettingsBrokerCosts.Decode(0, 376258885, 1, ','));
                // Without the icon file the form keeps its default icon.
                if (File.Exists(iconPath))
                {
                    this.Icon = new Icon(iconPath);
                }
                this.lvControllers.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
                this.lvControllers.BeginUpdate();
                this.lvControllers.Items.Clear();
                // With no trading room the list stays empty and ItemCount is 0.
                if (global::TradingRoom.TradingRoom.tradingRoom != null)
                {
                    foreach (KeyValuePair<int, ControllerItem> current in global::TradingRoom.TradingRoom.tradingRoom.Controllers)
                    {
                        // Items whose permission differs from the resolved value are left out.
                        if (current.Value.permission == KeyResolver.Resolve('£', 2032217950, 5))
                        {
                            ListViewItem item = new ListViewItem(current.Value.nome) {
                                Tag = current.Value
                            };
                            this.lvControllers.Items.Add(item);
                        }
                    }
                }
                this.lvControllers.EndUpdate();
            }
            catch (Exception exception)
            {
                // Any failure is only logged, so the form still opens with whatever items were
                // added so far.
                zalneBex.Logger.Main.Error(exception);
            }
        }

        private void lvControllers_Click(object sender, EventArgs e)
        {
            // A click that leaves nothing selected does nothing.
            if ((this.lvControllers.SelectedItems == null) || (this.lvControllers.SelectedItems.Count < 1))
            {
                return;
            }
            ListViewItem selected = this.lvControllers.SelectedItems[0];
            if (selected != null)
            {
                // The as cast yields null if Tag holds something other than a ControllerItem.
                this.controls.Controller = selected.Tag as ControllerItem;
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        private void lvControllers_Resize(object sender, EventArgs e)
        {
            // Keeps the single column just inside the list, e.g. client width 300 with a 17-pixel
            // scrollbar gives 300 - 17 - 4 = 279.
            this.controls.HeaderColumn.Width = this.lvControllers.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 4;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the caption in row 1 and the list in row 3, both spanning four columns, with OK
        /// in column 2 and Cancel in column 4 of row 4.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ControllerSelectionForm));
            this.controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.lblCaption = new Label();
            this.controls.OkButton = new ButtonX();
            this.controls.CancelButton = new ButtonX();
            this.lvControllers = new ListViewEx();
            this.controls.HeaderColumn = new ColumnHeader();
            this.pnlMain = new PanelEx();
            this.controls.LayoutPanel.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.controls.LayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(this.controls.LayoutPanel, ParameterEditForm.DecodeString(3, 1473979935, null));
            this.controls.LayoutPanel.Controls.Add(this.lblCaption, 1, 1);
            this.controls.LayoutPanel.Controls.Add(this.controls.OkButton, 2, 4);
            this.controls.LayoutPanel.Controls.Add(this.controls.CancelButton, 4, 4);
            this.controls.LayoutPanel.Controls.Add(this.lvControllers, 1, 3);
            this.controls.LayoutPanel.Name = ParameterEditForm.DecodeString(3, 1473979935, null);
            resources.ApplyResources(this.lblCaption, ParameterInputDialog.ResolveText(1857343720, typeof(SignalColorPanel), 2));
            this.controls.LayoutPanel.SetColumnSpan(this.lblCaption, 4);
            this.lblCaption.Name = ParameterInputDialog.ResolveText(1857343714, typeof(SettingsForm), 8);
            this.controls.OkButton.AccessibleRole = AccessibleRole.PushButton;
            this.controls.OkButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.controls.OkButton, NumberHelper.Decode('l', 7, typeof(beeChart.ctlChart2.PanelInfo), 1390857089));
            this.controls.OkButton.Name = NumberHelper.Decode('ý', 8, typeof(beeChart.Properties.Settings), 1390857102);
            this.controls.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controls.CancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.controls.CancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.controls.CancelButton, beeChart.ctlStrategySettingsBrokerCosts.Decode(15, 376258819, 7, '\u008A'));
            this.controls.CancelButton.Name = beeChart.ctlStrategySettingsBrokerCosts.Decode(2, 376258822, 2, '\u0016');
            this.controls.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lvControllers.Border.Class = KeyResolver.Resolve('ÿ', 2032217966, 0);
            this.lvControllers.Border.CornerType = eCornerType.Square;
            this.lvControllers.Columns.AddRange(new ColumnHeader[] { this.controls.HeaderColumn });
            this.controls.LayoutPanel.SetColumnSpan(this.lvControllers, 4);
            resources.ApplyResources(this.lvControllers, ColorSettingsPanel.ResolveString(null, typeof(OptimizationEstimatePanel), 1102898400, 6));
            this.lvControllers.HeaderStyle = ColumnHeaderStyle.None;
            this.lvControllers.MultiSelect = false;
            this.lvControllers.Name = ColorSettingsPanel.ResolveString(null, typeof(LegendInfo), 1102898405, 3);
            this.lvControllers.UseCompatibleStateImageBehavior = false;
            this.lvControllers.View = View.Details;
            this.lvControllers.Click += new EventHandler(this.lvControllers_Click);
            this.lvControllers.Resize += new EventHandler(this.lvControllers_Resize);
            resources.ApplyResources(this.controls.HeaderColumn, ParameterInputDialog.ResolveText(1857343700, typeof(beeChart.ctlChart2.SeriesInfo), 7));
            this.pnlMain.CanvasColor = SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.controls.LayoutPanel);
            this.pnlMain.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.pnlMain, LogHelper.Decode(376839862, '\f', 1));
            this.pnlMain.Name = LogHelper.Decode(376839863, '6', 0);
            this.pnlMain.Style.Alignment = StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            resources.ApplyResources(this, ParameterInputDialog.ResolveText(1857343619, typeof(OptimizationEstimatePanel.EstimateState), 2));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = NumberHelper.Decode('\u001F', 0, typeof(beeChart.ctlChart2.LabelInfo), 1390857013);
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.controls.LayoutPanel.ResumeLayout(false);
            this.controls.LayoutPanel.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// String decoders callers name in this class; their table is not in the source, so they
        /// return no text.
        /// </summary>
        internal static string LookupString(char key, int id, int salt)
        {
            return string.Empty;
        }

        /// <summary>
        /// True once the control is disposed or being disposed; callers bail out then.
        /// </summary>
        internal static bool IsControlAlive<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.IsDisposed || control.Disposing;
        }

        /// <summary>
        /// The two integer keys are not used; only the style is added.
        /// </summary>
        internal static void AddColumnStyle<T0, T1>(T1 styles, T0 style, int key1, int key2) where T0 : ColumnStyle where T1 : TableLayoutColumnStyleCollection
        {
            styles.Add(style);
        }
    }
}
