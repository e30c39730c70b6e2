namespace Charting {
    using System;

    using System.Windows.Forms;
    
    
    sealed class ControllerSelectDialog : DevComponents.DotNetBar.Metro.MetroForm {
        
        private System.Windows.Forms.Label descriptionLabel;
        private beeChart.Resources.chartSignal.ControlSet controls;

        public TradingRoom.ControllerItem SelectedController {
            get {
                return this.controls.SelectedController;
            }
        }
        
        public int CountControllers() {
            return beeChart.Resources.beeOptimizationDialogManager.GetItems<ListView>(this.controls.ControllerList, 134, 173).Count;
        }
        
        public ControllerSelectDialog() {
            this.InitializeComponent();
            try {
                string iconPath = OrderSettings.CombineParts<string, string, string>(beeChart.Resources.chartStrategy.GetBaseDirectory<AppDomain>(SelectChartGroupForm.GetCurrentDomain('͗', 835), 'Ǉ', 446), ChartSettingsPanel.LookupString(1142325531, 7, 0), SelectChartGroupForm.DecodeString(1757356586, typeof(ResourceAnchor), 0, null), 194, '\u009C');
                if (ControlHelper2.FileExists<string>(iconPath, 737, 708)) {
                    ChartExtensions.SetIcon<DevComponents.DotNetBar.OfficeForm, System.Drawing.Icon>(this, new System.Drawing.Icon(iconPath), '͗', '͕');
                }
                DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = ButtonHelper.GetColorParameters(312, 'ď');
                SignalColorEditor.SetControlColors<Control>(this.controls.ControllerList, beeChart.Resources.chartBacktest.GetBaseColor(ref colorParameters, 558, 525), 'ɼ', 617);
                ItemPropertySetter.BeginUpdate<ListView>(this.controls.ControllerList, 'ƕ', 503);
                beeChart.Resources.beeOptimizationDialogManager.GetItems<ListView>(this.controls.ControllerList, 337, 378).Clear();
                if ((TradingRoom.TradingRoom.tradingRoom != null)) {
                    foreach (System.Collections.Generic.KeyValuePair<int, TradingRoom.ControllerItem> pair in TradingRoom.TradingRoom.tradingRoom.Controllers) {
                        if (ControlHelper.AreEqual<string, string>(pair.Value.permission, OptimizationEstimateControl.GetLookupString(636421354, 1, 10, null), 600, 560)) {
                            ListViewItem item = new ListViewItem(pair.Value.nome);
                            item.Tag = pair.Value;
                            this.controls.ControllerList.Items.Add(item);
                        }
                    }
                }
                this.controls.ControllerList.EndUpdate();
            }
            catch (Exception ex) {
                zalneBex.Logger.Main.Error(ex);
            }
        }
        
        private void strategyListControl_Click(object sender, System.EventArgs e) {
            if (ChartGroupSelectorPanel.GetSelectedListViewItems<ListView>(this.controls.ControllerList, 'ό', 971).Count >= 1) {
                ListViewItem item = ChartGroupSelectorPanel.GetSelectedListViewItems<ListView>(this.controls.ControllerList, 'ʿ', 696)[0];
                if ((item != null)) {
                    this.controls.SelectedController = SignalColorEditor.GetListViewItemTag<ListViewItem>(item, '̡', '́') as TradingRoom.ControllerItem;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
        }
        
        private void okButton_Click(object sender, System.EventArgs e) {
            if (this.controls.ControllerList.SelectedItems.Count >= 1) {
                this.controls.SelectedController = this.controls.ControllerList.SelectedItems[0].Tag as TradingRoom.ControllerItem;
            }
        }
        
        private void strategyListControl_Resize(object sender, System.EventArgs e) {
            System.Drawing.Size clientSize = beeChart.Resources.frmOptimizeParameter.GetClientSize<Control>(this.controls.ControllerList, 124, 106);
            this.controls.NameColumn.Width = ChartStrategyBase.GetWidth(ref clientSize, 261, 333) - SystemInformation.VerticalScrollBarWidth - 4;
        }
        
        protected override void Dispose(bool disposing) {
            if ((disposing 
                        && (this.controls.Components != null))) {
                this.controls.Components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerSelectDialog));
            this.controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.controls.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.ControllerList = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.controls.NameColumn = new System.Windows.Forms.ColumnHeader();
            this.controls.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            beeChart.Resources.ctlSidebarExpert.SuspendControlLayout<System.Windows.Forms.Control>(this.controls.LayoutPanel, 'ť', 377);
            beeChart.Resources.ctlSidebarExpert.SuspendControlLayout<System.Windows.Forms.Control>(this.controls.ContentPanel, 'ǎ', 466);
            beeChart.Resources.beeOptimizationDialogManager.SuspendLayoutOf<System.Windows.Forms.Control>(this, '\u009D', 140);
            SignalColorEditor.SetControlColors<System.Windows.Forms.Control>(this.controls.LayoutPanel, beeChart.Resources.DataManager.GetPanelColor('è', '\u0089'), 'F', 83);
            beeChart.Resources.frmSelectChart.ApplyResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.controls.LayoutPanel, beeChart.Resources.chartBacktest.GetString(839122544, 14L, 6), 'Ǽ', 'ƚ');
            OrderCancelForm.AddToTable<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(OrderSettings.GetControls<System.Windows.Forms.TableLayoutPanel>(this.controls.LayoutPanel, 137, '\u0097'), this.descriptionLabel, 1, 1, 442, 390);
            OrderCancelForm.AddToTable<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(OrderSettings.GetControls<System.Windows.Forms.TableLayoutPanel>(this.controls.LayoutPanel, 101, '{'), this.controls.OkButton, 2, 4, 353, 349);
            OrderCancelForm.AddToTable<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(OrderSettings.GetControls<System.Windows.Forms.TableLayoutPanel>(this.controls.LayoutPanel, 224, 'þ'), this.controls.CancelButton, 4, 4, 629, 585);
            OrderCancelForm.AddToTable<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(OrderSettings.GetControls<System.Windows.Forms.TableLayoutPanel>(this.controls.LayoutPanel, 346, 'ń'), this.controls.ControllerList, 1, 3, 352, 348);
            ControlHelper2.SetName<string, System.Windows.Forms.Control>(this.controls.LayoutPanel, beeChart.Resources.chartBacktest.GetString(839122547, 13L, 5), 205, 198);
            beeChart.Resources.frmSelectChart.ApplyResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.descriptionLabel, ControlHelper2.GetString(15, 6, 26, 1631131045), 'Ϸ', 'Α');
            ControlHelper2.SetColumnSpan<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(this.controls.LayoutPanel, this.descriptionLabel, 4, 152, 204);
            ControlHelper2.SetName<string, System.Windows.Forms.Control>(this.descriptionLabel, ControlHelper2.GetString(20, 4, 1, 1631131047), 481, 490);
            AccessibilityHelper.SetAccessibleRole<System.Windows.Forms.Control>(this.controls.OkButton, System.Windows.Forms.AccessibleRole.PushButton, 'ǿ', 510);
            ButtonHelper.SetDialogResult<DevComponents.DotNetBar.ButtonX>(this.controls.OkButton, System.Windows.Forms.DialogResult.OK, 46, 94);
            beeChart.Resources.frmSelectChart.ApplyResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.controls.OkButton, OptimizationEstimateControl.GetLookupString(636421142, 2, 8, null), 'ŀ', 'Ħ');
            ControlHelper2.SetName<string, System.Windows.Forms.Control>(this.controls.OkButton, OptimizationEstimateControl.GetLookupString(636421137, 5, 7, null), 24, 19);
            DataEditForm.SetPopupStyle<DevComponents.DotNetBar.PopupItemControl>(this.controls.OkButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 987, 'ϱ');
            this.controls.OkButton.Click += new System.EventHandler(this.okButton_Click);
            AccessibilityHelper.SetAccessibleRole<System.Windows.Forms.Control>(this.controls.CancelButton, System.Windows.Forms.AccessibleRole.PushButton, 'Ⱥ', 571);
            ButtonHelper.SetDialogResult<DevComponents.DotNetBar.ButtonX>(this.controls.CancelButton, System.Windows.Forms.DialogResult.Cancel, 780, 892);
            beeChart.Resources.frmSelectChart.ApplyResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.controls.CancelButton, OptimizationEstimateControl.GetLookupString(636421190, 3, 9, null), 'Ƥ', 'ǂ');
            ControlHelper2.SetName<string, System.Windows.Forms.Control>(this.controls.CancelButton, OptimizationEstimateControl.GetLookupString(636421188, 1, 0, null), 17, 26);
            DataEditForm.SetPopupStyle<DevComponents.DotNetBar.PopupItemControl>(this.controls.CancelButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 543, 'ȵ');
            OrderSettings.SetStyleClass<DevComponents.DotNetBar.ElementStyle, string>(ItemPropertySetter.GetBorder<DevComponents.DotNetBar.Controls.ListViewEx>(this.controls.ControllerList, 330, 'į'), OptimizationEstimateControl.GetLookupString(636421370, 6, 2, null), 128, 254);
            OptimizationPanel.SetCornerType<DevComponents.DotNetBar.ElementStyle>(ItemPropertySetter.GetBorder<DevComponents.DotNetBar.Controls.ListViewEx>(this.controls.ControllerList, 436, 'Ǒ'), DevComponents.DotNetBar.eCornerType.Square, 'ė', 'Ļ');
            ChartSettingsControl.GetColumns<System.Windows.Forms.ListView>(this.controls.ControllerList, 79, '{').AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.controls.NameColumn});
            ControlHelper2.SetColumnSpan<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(this.controls.LayoutPanel, this.controls.ControllerList, 4, 14, 90);
            beeChart.Resources.frmSelectChart.ApplyResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.controls.ControllerList, beeChart.Resources.ctlSidebarAlerts.GetString(933728810, '0', 30, 7), 'Ȟ', 'ɸ');
            beeChart.beeOptimizationDialogManager.SetHeaderStyle<System.Windows.Forms.ListView>(this.controls.ControllerList, System.Windows.Forms.ColumnHeaderStyle.None, 639, 610);
            ChartExtensions.ApplyMultiSelect<System.Windows.Forms.ListView>(this.controls.ControllerList, false, 724, 744);
            ControlHelper2.SetName<string, System.Windows.Forms.Control>(this.controls.ControllerList, beeChart.Resources.ctlSidebarAlerts.GetString(933728814, 'ý', 6, 3), 551, 556);
            beeChart.Resources.ctlSidebarExpert.SetUseCompatibleStateImageBehavior<System.Windows.Forms.ListView>(this.controls.ControllerList, false, 'k', 38);
            LoggerHolder.SetView<System.Windows.Forms.ListView>(this.controls.ControllerList, System.Windows.Forms.View.Details, 749, 657);
            ParamEditorForm.AddEventHandler<System.Windows.Forms.Control, System.EventHandler>(this.controls.ControllerList, new System.EventHandler(this.strategyListControl_Click), 'ϸ', 'Β');
            ParamEditorForm.AddEventHandler<System.Windows.Forms.Control, System.EventHandler>(this.controls.ControllerList, new System.EventHandler(this.strategyListControl_Resize), 'ϱ', 'Κ');
            beeChart.Resources.frmSelectChart.ApplyResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.controls.NameColumn, beeChart.Resources.chartBacktest.GetString(839122494, 6L, 3), 'ϝ', 'λ');
            DataEditForm.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, beeChart.Resources.chartBacktest.GetControlColor('ă', 'ń'), 'ɼ', 546);
            ItemPropertySetter.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ā', 374);
            beeChart.Resources.ctlSidebarStrategy.GetControls<System.Windows.Forms.Control>(this.controls.ContentPanel, 'ŝ', 'ļ').Add(this.controls.LayoutPanel);
            this.controls.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.controls.ContentPanel, OptimizationEstimateControl.GetLookupString(636421229, 8, 5, null));
            this.controls.ContentPanel.Name = OptimizationEstimateControl.GetLookupString(636421222, 3, 5, null);
            this.controls.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controls.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.ContentPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, beeChart.Resources.chartBacktest.GetString(839122668, 5L, 2));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controls.ContentPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = OptimizationEstimateControl.GetLookupString(636421256, 7, 11, null);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.controls.LayoutPanel.ResumeLayout(false);
            this.controls.LayoutPanel.PerformLayout();
            this.controls.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        static ControllerSelectDialog() {
            beeChart.beeOptimizationDialogManager.Initialize();
        }

        internal static void SetGradientAngle<T0>(T0 style, int angle, char p, char x) where T0 : DevComponents.DotNetBar.ItemStyle {
            style.GradientAngle = angle;
        }

        internal static void SetComboDrawMode<T0>(T0 comboBox, System.Windows.Forms.DrawMode drawMode, short p, short x) where T0 : System.Windows.Forms.ComboBox {
            comboBox.DrawMode = drawMode;
        }

        internal static double GetBarOpen<T0>(T0 bar, short e, char p) where T0 : DataFeed.BarInterface {
            return bar.Open;
        }

        internal static int ToOleColor(System.Drawing.Color color, int e, int p) {
            return System.Drawing.ColorTranslator.ToOle(color);
        }

        internal static void SetImageStreamer<T0, T1>(T1 imageList, T0 streamer, char p, char x) where T0 : class where T1 : System.ComponentModel.Component {
            ((System.Windows.Forms.ImageList)(object)imageList).ImageStream = (System.Windows.Forms.ImageListStreamer)(object)streamer;
        }

        internal static bool GetBoolValue<T0>(T0 value, int e, int p) where T0 : calneVo.ThreadSafeBool {
            return value.Value;
        }

        internal static System.Windows.Forms.Keys GetKeyCode<T0>(T0 args, char e, char p) where T0 : System.Windows.Forms.KeyEventArgs {
            return args.KeyCode;
        }

        internal static string[] SplitString<T0>(T0 text, string[] separators, System.StringSplitOptions options, short x, short y) where T0 : class {
            return ((string)(object)text).Split(separators, options);
        }

        internal static void SetBandReadOnly<T0>(T0 band, bool readOnly, char p, int x) where T0 : System.Windows.Forms.DataGridViewBand {
            band.ReadOnly = readOnly;
        }

        internal static System.DateTime ParseDateTime<T0>(T0 text, int e, char p) where T0 : class {
            return System.DateTime.Parse((string)(object)text);
        }

        internal static string GetOrderHeaderText<T0>(T0 order, short e, short p) where T0 : DataFeed.RealMarketOrder {
            return order.GetOrderHeader();
        }

        internal static bool GetFullRedrawOnce<T0>(T0 indicator, short e, int p) where T0 : brameDor.ScriptedIndicator {
            return indicator.FullRedrawOnce;
        }

        internal static int GetPointX(ref System.Drawing.Point point, int e, char p) {
            return point.X;
        }

        internal static void AddToolStripItems<T0>(T0 items, System.Windows.Forms.ToolStripItem[] newItems, short p, int x) where T0 : System.Windows.Forms.ToolStripItemCollection {
            items.AddRange(newItems);
        }
    }
}
