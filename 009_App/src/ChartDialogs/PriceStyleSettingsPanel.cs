/*
 * Builds a settings panel whose price-style combo box is filled from
 * StockChartDX.PriceStyleGroupsExtensions.StylesByGroup, group by group, in the order that
 * dictionary yields them. Callers read the choice with GetSelectedPriceStyle, set it with
 * SelectPriceStyle, and subscribe to selection changes through AddChangedHandler and
 * RemoveChangedHandler. Each combo item carries its enum value as its Value, which the read and
 * select methods unbox. Period edits go to a separate refresh call instead of to subscribers. The
 * static generic helpers at the end each read or set one member on the object passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ChartDialogs
{
    internal sealed class PriceStyleSettingsPanel : UserControl
    {
        /// <summary>
        /// Holds the combined subscriber delegates; it is null when there are none, which
        /// OnPriceStyleSelectedIndexChanged treats as nothing to notify.
        /// </summary>
        EventHandler changedHandler;
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Label periodLabel;
        System.Windows.Forms.Label barTypeLabel;
        System.Windows.Forms.Label styleGroupLabel;
        System.Windows.Forms.Label priceStyleLabel;
        DevComponents.DotNetBar.PanelEx mainPanel;
        DevComponents.DotNetBar.Controls.ComboBoxEx priceStyleCombo;
        internal DevComponents.DotNetBar.ButtonX actionButton;
        DevComponents.Editors.ComboItem styleGroupItem1;
        DevComponents.Editors.ComboItem styleGroupItem2;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx styleGroupCombo;
        internal DevComponents.Editors.IntegerInput periodInput;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx barTypeCombo;
        DevComponents.Editors.ComboItem barTypeItem1;
        DevComponents.Editors.ComboItem barTypeItem2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX showVolumeCheck;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx alertTypeCombo;
        DevComponents.Editors.ComboItem alertTypeItem1;
        DevComponents.Editors.ComboItem alertTypeItem2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX enableAlertCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX enableSoundCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX enableNotifyCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX enablePopupCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX showGridCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX showLabelsCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX autoScaleCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX logScaleCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX showLegendCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX showTitleCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX showAxisCheck;
        beeUI.beeTableLayoutPanel layoutPanel;

        public PriceStyleSettingsPanel()
        {
            InitializeComponent();
            // Clearing leaves only the styles added below in the list, and a style listed under
            // two groups would be added twice.
            priceStyleCombo.Items.Clear();
            foreach (KeyValuePair<StockChartDX.PriceStyleGroups, StockChartDX.PriceStyleEnum[]> group in StockChartDX.PriceStyleGroupsExtensions.StylesByGroup)
            {
                foreach (StockChartDX.PriceStyleEnum style in group.Value)
                {
                    AddPriceStyle(style);
                }
            }
            BacktestController.SetTriggerType<DevComponents.Editors.NumericInputBase>(periodInput, (DevComponents.Editors.eTriggerType)2, '˛', 'ʪ');
            // These handlers are attached only after the combo is filled, so none of the setup
            // above reaches subscribers.
            periodInput.ValueChanged += new EventHandler(OnPeriodInputValueChanged);
            priceStyleCombo.SelectedIndexChanged += new EventHandler(OnPriceStyleSelectedIndexChanged);
        }

        /// <summary>
        /// A lock-free add: it builds the combined delegate from the value it read and stores it
        /// only if the field still holds that same reference; otherwise it retries with the newer
        /// value, so concurrent adds are not lost.
        /// </summary>
        public void AddChangedHandler(EventHandler value)
        {
            EventHandler eventHandler = changedHandler;
            EventHandler eventHandler1;
            do
            {
                eventHandler1 = eventHandler;
                EventHandler eventHandler2 = (EventHandler)Delegate.Combine(eventHandler1, value);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref changedHandler, eventHandler2, eventHandler1);
            }
            while ((object)eventHandler != (object)eventHandler1);
        }

        /// <summary>
        /// The same retry loop, using Delegate.Remove: removing a handler that is not subscribed
        /// leaves the list as it was, and removing the last one stores null.
        /// </summary>
        public void RemoveChangedHandler(EventHandler value)
        {
            EventHandler eventHandler = changedHandler;
            EventHandler eventHandler1;
            do
            {
                eventHandler1 = eventHandler;
                EventHandler eventHandler2 = (EventHandler)Delegate.Remove(eventHandler1, value);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref changedHandler, eventHandler2, eventHandler1);
            }
            while ((object)eventHandler != (object)eventHandler1);
        }

        /// <summary>
        /// Returns the enum's zero value when nothing is selected, when the item is not a
        /// beeUI.ComboItem, when its Value is null, or when the cast throws, so a zero result does
        /// not by itself mean that style was chosen.
        /// </summary>
        public StockChartDX.PriceStyleEnum GetSelectedPriceStyle()
        {
            if (PriceStyleSettingsPanel2.GetSelectedComboItem<ComboBox>(priceStyleCombo, 815, 'ͷ') == null)
                return default(StockChartDX.PriceStyleEnum);
            StockChartDX.PriceStyleEnum result;
            try
            {
                beeUI.ComboItem item = PriceStyleSettingsPanel2.GetSelectedComboItem<ComboBox>(priceStyleCombo, 254, '¦') as beeUI.ComboItem;
                result = item != null && item.Value != null ? (StockChartDX.PriceStyleEnum)item.Value : default(StockChartDX.PriceStyleEnum);
            }
            catch
            {
                result = default(StockChartDX.PriceStyleEnum);
            }
            return result;
        }

        /// <summary>
        /// Scans from the top and selects the first item whose unboxed Value equals style. Items
        /// that are not beeUI.ComboItem, have a null Value or fail the cast are skipped. Setting
        /// SelectedIndex can raise SelectedIndexChanged and so notify subscribers.
        /// </summary>
        public void SelectPriceStyle(StockChartDX.PriceStyleEnum style)
        {
            for (int i = 0; i < priceStyleCombo.Items.Count; i++)
            {
                beeUI.ComboItem item = priceStyleCombo.Items[i] as beeUI.ComboItem;
                if (item == null || item.Value == null)
                    continue;
                try
                {
                    if ((StockChartDX.PriceStyleEnum)item.Value == style)
                    {
                        priceStyleCombo.SelectedIndex = i;
                        return;
                    }
                }
                catch
                {
                }
            }
            // With no match the first item is chosen; an empty list leaves the selection
            // untouched.
            if (priceStyleCombo.Items.Count > 0)
                priceStyleCombo.SelectedIndex = 0;
        }

        void AddPriceStyle(StockChartDX.PriceStyleEnum style)
        {
            // The enum is stored boxed as the item's Value, which is the value
            // GetSelectedPriceStyle and SelectPriceStyle unbox.
            priceStyleCombo.Items.Add(new beeUI.ComboItem(ChartExtensions.GetPriceStyleText(style, '͘', 868), style));
        }

        /// <summary>
        /// The component container is disposed only on an explicit dispose (disposing true); the
        /// base call still runs in both cases.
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

        /// <summary>
        /// Creates every control, places each in the table layout by column and row, applies
        /// localized resources, and only then resumes layout. Labels and check boxes sit in column
        /// 1, and most check boxes and labels span two columns. The BeginInit and EndInit calls
        /// bracket periodInput's property setup, and its MinValue is 0.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceStyleSettingsPanel));
            layoutPanel = new beeUI.beeTableLayoutPanel();
            periodLabel = new System.Windows.Forms.Label();
            priceStyleLabel = new System.Windows.Forms.Label();
            barTypeLabel = new System.Windows.Forms.Label();
            styleGroupLabel = new System.Windows.Forms.Label();
            priceStyleCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            actionButton = new DevComponents.DotNetBar.ButtonX();
            styleGroupCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            styleGroupItem1 = new DevComponents.Editors.ComboItem();
            styleGroupItem2 = new DevComponents.Editors.ComboItem();
            periodInput = new DevComponents.Editors.IntegerInput();
            barTypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            barTypeItem1 = new DevComponents.Editors.ComboItem();
            barTypeItem2 = new DevComponents.Editors.ComboItem();
            showVolumeCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            alertTypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            alertTypeItem1 = new DevComponents.Editors.ComboItem();
            alertTypeItem2 = new DevComponents.Editors.ComboItem();
            enableAlertCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            enableSoundCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            enableNotifyCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            enablePopupCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            showGridCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            showLabelsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            autoScaleCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            logScaleCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            showLegendCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            showTitleCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            showAxisCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            mainPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel.SuspendLayout();
            ((ISupportInitialize)periodInput).BeginInit();
            mainPanel.SuspendLayout();
            SuspendLayout();
            layoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(layoutPanel, miraFen.frmSelectChartGroup.DecodeString(838267266, null, 7));
            layoutPanel.Controls.Add(periodLabel, 1, 3);
            layoutPanel.Controls.Add(priceStyleLabel, 1, 1);
            layoutPanel.Controls.Add(barTypeLabel, 1, 4);
            layoutPanel.Controls.Add(styleGroupLabel, 1, 2);
            layoutPanel.Controls.Add(priceStyleCombo, 2, 1);
            layoutPanel.Controls.Add(actionButton, 4, 1);
            layoutPanel.Controls.Add(styleGroupCombo, 4, 2);
            layoutPanel.Controls.Add(periodInput, 4, 3);
            layoutPanel.Controls.Add(barTypeCombo, 4, 4);
            layoutPanel.Controls.Add(showVolumeCheck, 1, 5);
            layoutPanel.Controls.Add(alertTypeCombo, 4, 5);
            layoutPanel.Controls.Add(enableAlertCheck, 1, 7);
            layoutPanel.Controls.Add(enableSoundCheck, 1, 8);
            layoutPanel.Controls.Add(enableNotifyCheck, 1, 9);
            layoutPanel.Controls.Add(enablePopupCheck, 1, 10);
            layoutPanel.Controls.Add(showGridCheck, 1, 11);
            layoutPanel.Controls.Add(showLabelsCheck, 1, 12);
            layoutPanel.Controls.Add(autoScaleCheck, 1, 13);
            layoutPanel.Controls.Add(logScaleCheck, 1, 14);
            layoutPanel.Controls.Add(showLegendCheck, 1, 15);
            layoutPanel.Controls.Add(showTitleCheck, 1, 16);
            layoutPanel.Controls.Add(showAxisCheck, 1, 6);
            layoutPanel.Name = miraFen.frmSelectChartGroup.DecodeString(838267269, null, 0);
            resources.ApplyResources(periodLabel, miraFen.frmSelectChartGroup.DecodeString(838267269, null, 8));
            layoutPanel.SetColumnSpan(periodLabel, 2);
            periodLabel.Name = miraFen.frmSelectChartGroup.DecodeString(838267276, null, 1);
            resources.ApplyResources(priceStyleLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763319, 'Ë', null, 4));
            priceStyleLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763316, 'd', null, 7);
            resources.ApplyResources(barTypeLabel, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632148, 1, null));
            layoutPanel.SetColumnSpan(barTypeLabel, 2);
            barTypeLabel.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632146, 7, null);
            resources.ApplyResources(styleGroupLabel, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632145, 0, null));
            layoutPanel.SetColumnSpan(styleGroupLabel, 2);
            styleGroupLabel.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632145, 0, null);
            priceStyleCombo.DisplayMember = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632178, 2, null);
            resources.ApplyResources(priceStyleCombo, miraFen.frmSelectChartGroup.DecodeString(838267265, null, 0));
            priceStyleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            priceStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            priceStyleCombo.FormattingEnabled = true;
            priceStyleCombo.Name = miraFen.frmSelectChartGroup.DecodeString(838267269, null, 4);
            priceStyleCombo.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(actionButton, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632156, 5, null));
            actionButton.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632145, 8, null);
            actionButton.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            styleGroupCombo.DisplayMember = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632179, 3, null);
            resources.ApplyResources(styleGroupCombo, VolumeOverlaySettingsPanel.DecodeString(typeof(ResourceTypeHolder3), 1083452242, 0));
            styleGroupCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            styleGroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            styleGroupCombo.FormattingEnabled = true;
            styleGroupCombo.Items.AddRange(new object[] { styleGroupItem1, styleGroupItem2 });
            styleGroupCombo.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.ctlChart.ChartLayoutState), 1083452244, 6);
            styleGroupCombo.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            resources.ApplyResources(styleGroupItem1, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632068, 7, null));
            resources.ApplyResources(styleGroupItem2, miraFen.Resources.frmStrategySettings.DecodeString('¢', 22, 2014818327, 0));
            periodInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763304, '{', null, 6);
            periodInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            periodInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(periodInput, miraFen.frmSelectChartGroup.DecodeString(838267355, null, 8));
            periodInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            periodInput.MinValue = 0;
            periodInput.Name = miraFen.frmSelectChartGroup.DecodeString(838267345, null, 2);
            periodInput.ShowUpDown = true;
            barTypeCombo.DisplayMember = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632179, 3, null);
            resources.ApplyResources(barTypeCombo, VolumeOverlayForm.ResolveResourceString(12, null, 2, 914841670));
            barTypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            barTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            barTypeCombo.FormattingEnabled = true;
            barTypeCombo.Items.AddRange(new object[] { barTypeItem1, barTypeItem2 });
            barTypeCombo.Name = VolumeOverlayForm.ResolveResourceString(16, null, 8, 914841676);
            barTypeCombo.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            resources.ApplyResources(barTypeItem1, ConstantFactory.DecodeString('½', 6, '¦', 813750117));
            resources.ApplyResources(barTypeItem2, miraFen.Resources.frmStrategySettings.DecodeString('Õ', 18, 2014818402, 8));
            showVolumeCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(showVolumeCheck, 2);
            resources.ApplyResources(showVolumeCheck, miraFen.Resources.frmStrategySettings.DecodeString('\u0015', 26, 2014818412, 1));
            showVolumeCheck.Name = miraFen.Resources.frmStrategySettings.DecodeString('¼', 13, 2014818408, 5);
            showVolumeCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            alertTypeCombo.DisplayMember = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632183, 7, null);
            resources.ApplyResources(alertTypeCombo, ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.ChartRenderState), 5, 1120990564));
            alertTypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            alertTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            alertTypeCombo.FormattingEnabled = true;
            alertTypeCombo.Items.AddRange(new object[] { alertTypeItem1, alertTypeItem2 });
            alertTypeCombo.Name = ChartGroupForm.DecodeString(typeof(ChartTabsControl), 1, 1120990560);
            alertTypeCombo.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            resources.ApplyResources(alertTypeItem1, ConstantFactory.DecodeString('\u009A', 2, '×', 813750142));
            resources.ApplyResources(alertTypeItem2, VolumeOverlayForm.ResolveResourceString(4, null, 5, 914841626));
            enableAlertCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(enableAlertCheck, 2);
            resources.ApplyResources(enableAlertCheck, miraFen.frmSelectChartGroup.DecodeString(838267285, null, 8));
            enableAlertCheck.Name = miraFen.frmSelectChartGroup.DecodeString(838267289, null, 4);
            enableAlertCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            enableSoundCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(enableSoundCheck, 2);
            resources.ApplyResources(enableSoundCheck, miraFen.Resources.CtlPriceStyleTPOView.DecodeString(7, typeof(miraFen.ctlChart.ChartScaleState), 152428060));
            enableSoundCheck.Name = miraFen.Resources.CtlPriceStyleTPOView.DecodeString(3, typeof(BacktestSettingsPanel), 152428056);
            enableSoundCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            enableNotifyCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(enableNotifyCheck, 2);
            resources.ApplyResources(enableNotifyCheck, MainForm.DecodeString(null, 7, 900949986, typeof(AlertsPanel.ChartAlertContext)));
            enableNotifyCheck.Name = MainForm.DecodeString(null, 7, 900949986, typeof(miraFen.Resources.Common));
            enableNotifyCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            enablePopupCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(enablePopupCheck, 2);
            resources.ApplyResources(enablePopupCheck, VolumeOverlaySettingsPanel.DecodeString(typeof(BinaryStreamExtensions), 1083452282, 2));
            enablePopupCheck.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(PriceStyleSettingsPanel2), 1083452287, 7);
            enablePopupCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            showGridCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(showGridCheck, 2);
            resources.ApplyResources(showGridCheck, ChartGroupForm.DecodeString(typeof(ControlHelper.InvokeState), 2, 1120990677));
            showGridCheck.Name = ChartGroupForm.DecodeString(typeof(ControlHelper.LayoutState), 1, 1120990678);
            showGridCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            showLabelsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(showLabelsCheck, 2);
            resources.ApplyResources(showLabelsCheck, miraFen.Resources.frmStrategySettings.DecodeString('\u001D', 1, 2014818336, 5));
            showLabelsCheck.Name = miraFen.Resources.frmStrategySettings.DecodeString('æ', 8, 2014818337, 4);
            showLabelsCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            autoScaleCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(autoScaleCheck, 2);
            resources.ApplyResources(autoScaleCheck, ConstantFactory.DecodeString('Ü', 7, '¿', 813750022));
            autoScaleCheck.Name = ConstantFactory.DecodeString('\u0003', 0, '\u0005', 813750017);
            autoScaleCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            logScaleCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(logScaleCheck, 2);
            resources.ApplyResources(logScaleCheck, PriceStyleSettingsPanel2.ResolveCachedString(2074763267, '"', null, 7));
            logScaleCheck.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763276, '\u008D', null, 8);
            logScaleCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            showLegendCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(showLegendCheck, 2);
            resources.ApplyResources(showLegendCheck, miraFen.Resources.frmStrategySettings.DecodeString('!', 5, 2014818318, 7));
            showLegendCheck.Name = miraFen.Resources.frmStrategySettings.DecodeString('=', 20, 2014818319, 6);
            showLegendCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            showTitleCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(showTitleCheck, 2);
            resources.ApplyResources(showTitleCheck, miraFen.Resources.frmStrategySettings.DecodeString('a', 24, 2014818359, 1));
            showTitleCheck.Name = miraFen.Resources.frmStrategySettings.DecodeString(' ', 9, 2014818358, 0);
            showTitleCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            showAxisCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(showAxisCheck, 2);
            resources.ApplyResources(showAxisCheck, PriceStyleSettingsPanel2.ResolveCachedString(2074763276, 'U', null, 6));
            showAxisCheck.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763266, '\r', null, 8);
            showAxisCheck.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            mainPanel.CanvasColor = SystemColors.Control;
            mainPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            mainPanel.Controls.Add(layoutPanel);
            mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(mainPanel, VolumeOverlayForm.ResolveResourceString(7, null, 0, 914841609));
            mainPanel.Name = VolumeOverlayForm.ResolveResourceString(15, null, 1, 914841608);
            mainPanel.Style.Alignment = StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            mainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, MainForm.DecodeString(null, 0, 900949993, typeof(ExpertSidebar.NotificationCloseState)));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            DoubleBuffered = true;
            Name = miraFen.Resources.frmStrategySettings.DecodeString('\u008F', 8, 2014819028, 5);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((ISupportInitialize)periodInput).EndInit();
            mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// A period change is not forwarded to changedHandler; only the refresh call on periodInput
        /// runs.
        /// </summary>
        void OnPeriodInputValueChanged(object sender, EventArgs e)
        {
            miraFen.Resources.DataManager.RefreshInput<DevComponents.Editors.VisualControlBase>(periodInput, 223, 216);
        }

        /// <summary>
        /// Copying the field to a local first means a RemoveChangedHandler that sets the field to
        /// null after the check cannot make the call below hit a null delegate.
        /// </summary>
        void OnPriceStyleSelectedIndexChanged(object sender, EventArgs e)
        {
            EventHandler handler = changedHandler;
            if (handler == null)
            {
                return;
            }
            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the panel's DisabledBackColor, not its normal back color; the last two arguments
        /// are not used.
        /// </summary>
        internal static void SetPanelBackColor<T0>(T0 panel, Color color, short key1, char key2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            panel.DisabledBackColor = color;
        }

        internal static void SetComboDrawMode<T0>(T0 combo, DrawMode mode, int key1, char key2) where T0 : ComboBox
        {
            combo.DrawMode = mode;
        }

        /// <summary>
        /// Returns parameters.Color unchanged; the two trailing arguments play no part.
        /// </summary>
        internal static unvell.D2DLib.D2DColor GetIntrabarsColor<T0>(T0 parameters, int key1, char key2) where T0 : StockChartDX.IntrabarsVolumeParameters
        {
            return parameters.Color;
        }

        internal static void SetGridMultiSelect<T0>(T0 panel, bool multiSelect, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.MultiSelect = multiSelect;
        }

        internal static DateTime GetOrderExecutionTime<T0>(T0 order, char key1, int key2) where T0 : fenviLin.TradingObjects.Order
        {
            return order.Data_Esecuzione_Segnale;
        }

        internal static void SetEquiVolumeUpColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, short key1, char key2) where T0 : StockChartDX.EquiVolumeShadowParameters
        {
            parameters.UpColor = color;
        }

        /// <summary>
        /// Casts whatever GetItem returns, so an item of another type throws InvalidCastException
        /// here.
        /// </summary>
        internal static DataFeed.BarInterface GetBarItem<T0>(T0 series, int index, int key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return (DataFeed.BarInterface)series.GetItem(index);
        }

        /// <summary>
        /// Forwards panelIndex and y to SetPanelY1 and ignores the last two arguments.
        /// </summary>
        internal static void SetStockPanelY<T0>(T0 chart, int panelIndex, int y, short key1, char key2) where T0 : StockChartDX.StockChartControl
        {
            chart.SetPanelY1(panelIndex, y);
        }

        internal static DevComponents.DotNetBar.SuperGrid.SuperGridControl FindSuperGrid<T0>(T0 element, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.SuperGrid;
        }

        /// <summary>
        /// Sets the style's BackColorSchemePart; the two trailing arguments are not read.
        /// </summary>
        internal static void SetElementStyleColorPart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, char key1, short key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColorSchemePart = part;
        }
    }
}
