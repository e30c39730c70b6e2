using System;
using System.Drawing;
using System.Globalization;
using System.Net.Sockets;
using System.Resources;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

using DataFeed;

using beeUI;

namespace AccountTabs
{
	internal sealed class OrderDetailsPanel : UserControl
	{
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.PanelEx containerPanel;
		private beeUI.beeSuperGrid detailsGrid;
		private DevComponents.DotNetBar.SuperGrid.GridColumn nameColumn;
		private Evdalor.Controls.CtlLogin.LoginLayout layout = new Evdalor.Controls.CtlLogin.LoginLayout();

        static OrderDetailsPanel()
        {
            ResourceLoader.RegisterResourceResolver();
        }

        /// <summary>
        /// Either argument may be null. Its rows are then left out, and with both null the grid
        /// stays empty. Values are formatted with invariant or fixed cultures, so the text does not
        /// change with the user's locale.
        /// </summary>
        public OrderDetailsPanel(ViewMetrics metrics, PropertyHelpers limits)
        {
            InitializeComponent();

            // Adds the five view rows: caption, height, left, top and dx. Each row is a label and
            // its formatted value, in column order.
            if (metrics != null)
            {
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)detailsGrid.PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.CaptionLabel(), metrics.Caption }));
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)detailsGrid.PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.HeightLabel(), metrics.Height.ToString(ViewMetrics.ResolveString('Û', 1, 839188430), (IFormatProvider)BarFeedSession.GetInvariantCulture('à', 199)) }));
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)detailsGrid.PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.LeftLabel(), metrics.Left.ToString(ViewMetrics.ResolveString('y', 3, 839188428), (IFormatProvider)BarFeedSession.GetInvariantCulture('\u0088', 175)) }));
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)detailsGrid.PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.TopLabel(), metrics.Top.ToString(ViewMetrics.ResolveString('$', 2, 839188429), (IFormatProvider)BarFeedSession.GetInvariantCulture('Ō', 363)) }));
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)detailsGrid.PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.OffsetLabel(), metrics.dx.ToString(ViewMetrics.ResolveString('N', 7, 839188424), (IFormatProvider)BarFeedSession.GetInvariantCulture('Ě', 317)) }));
            }

            // Adds the five limit rows. The last three pass CultureInfo.InvariantCulture directly.
            if (limits != null)
            {
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)detailsGrid.PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.MinimumSizeLabel(), limits.MinimumSize.ToString(ViewMetrics.ResolveString('9', 6, 839188425), (IFormatProvider)BarFeedSession.GetInvariantCulture('Ġ', 263)) }));
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)detailsGrid.PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.MaximumSizeLabel(), limits.MaximumSize.ToString(ViewMetrics.ResolveString('\u0006', 5, 839188426), (IFormatProvider)BarFeedSession.GetInvariantCulture('\u008C', 171)) }));
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)detailsGrid.PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.ScaleFactorLabel(), limits.ScaleFactor.ToString(ViewMetrics.ResolveString('Ó', 1, 839188430), System.Globalization.CultureInfo.InvariantCulture) }));
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.ToleranceLabel(), limits.Tolerance.ToString(ViewMetrics.ResolveString('\u0091', 5, 839188426), System.Globalization.CultureInfo.InvariantCulture) }));
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid).Rows.Add(new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { Evdalor.Resources.Evdalor.ThresholdLabel(), limits.Threshold.ToString(ViewMetrics.ResolveString('\u007F', 0, 839188431), System.Globalization.CultureInfo.InvariantCulture) }));
            }

            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid.SetSort(nameColumn);
        }

        /// <summary>
        /// Releases the designer components only on an explicit dispose, not from the finalizer
        /// path. The base call must always run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel's layout is suspended first and resumed at the end, after the grid, its
        /// columns and the panel have been added. This avoids repeated layout passes while
        /// properties change.
        /// </summary>
        private void InitializeComponent()
        {
            containerPanel = new DevComponents.DotNetBar.PanelEx();
            detailsGrid = new beeUI.beeSuperGrid();
            nameColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            layout.ValueColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            {
                ShowControl<System.Windows.Forms.Control>(containerPanel, 'ǧ', 416);
                ChartOrderPanel.RefreshControl<System.Windows.Forms.Control>(this, '̧', 834);

                #region containerPanel
                SetCanvasColor<DevComponents.DotNetBar.PanelEx>(containerPanel, ThemeHelper.GetDefaultColor(738, 'ʸ'), 561, 612);
                EvdalorMarketFeed.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(containerPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Ʉ', 599);

                Point3D.GetControlCollection<System.Windows.Forms.Control>(containerPanel, 'ť', 'Ł').Add((System.Windows.Forms.Control)detailsGrid);
                AccountTabsControl.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(containerPanel, Color.Empty, 395, 418);
                Evdalor.Controls.CtlLogin.SetDock<System.Windows.Forms.Control>(containerPanel, System.Windows.Forms.DockStyle.Fill, 'X', 'k');
                Evdalor.Resources.Evdalor.SetLocation<System.Windows.Forms.Control>(containerPanel, new Point(0, 0), 22, '0');
                Evdalor.Resources.Evdalor.SetName<System.Windows.Forms.Control, string>(containerPanel, ViewMetrics.ResolveString('?', 1, 839188439), 11, 37);
                ChartOrderPanel.SetControlSize<System.Windows.Forms.Control>(containerPanel, new Size(701, 366), 474, 450);
                ThemeHelper.SetAlignment<DevComponents.DotNetBar.ItemStyle>(ChartOrderPanel.GetItemStyle<DevComponents.DotNetBar.PanelEx>(containerPanel, 661, 709), StringAlignment.Center, 120, 86);
                EvdalorMarketFeed.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(ChartOrderPanel.GetBackColor<DevComponents.DotNetBar.ItemStyle>(ChartOrderPanel.GetItemStyle<DevComponents.DotNetBar.PanelEx>(containerPanel, 305, 353), 781, '̹'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 968, 'Ω');
                ViewMetrics.SetBorder<DevComponents.DotNetBar.ItemStyle>(ChartOrderPanel.GetItemStyle<DevComponents.DotNetBar.PanelEx>(containerPanel, 129, 209), DevComponents.DotNetBar.eBorderType.SingleLine, 'ώ', 946);
                EvdalorMarketFeed.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(PropertyHelpers.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(ChartOrderPanel.GetItemStyle<DevComponents.DotNetBar.PanelEx>(containerPanel, 116, 36), 'ɍ', 601), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 782, 'ͯ');
                EvdalorMarketFeed.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(Evdalor.Controls.CtlLogin.GetForeColor<DevComponents.DotNetBar.ItemStyle>(ChartOrderPanel.GetItemStyle<DevComponents.DotNetBar.PanelEx>(containerPanel, 165, 245), 405, 'ƞ'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 400, 'Ǳ');
                AccountTabsControl.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(ChartOrderPanel.GetItemStyle<DevComponents.DotNetBar.PanelEx>(containerPanel, 754, 674), 90, '˰', 687);
                PropertyHelpers.SetTabIndex<System.Windows.Forms.Control>(containerPanel, 5, 296, 334);
                #endregion

                #region detailsGrid
                ViewMetrics.ApplyColors<System.Windows.Forms.Control>(detailsGrid, Evdalor.Resources.ErrorMessages.GetSystemColor(380, 258), 387, 424);
                Evdalor.Controls.CtlLogin.SetDock<System.Windows.Forms.Control>(detailsGrid, System.Windows.Forms.DockStyle.Fill, '}', 'N');
                EvdalorMarketFeed.SetExpandButtonType<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)0, 'Ώ', 1019);
                ViewMetrics.ApplyColors<System.Windows.Forms.Control>(detailsGrid, Evdalor.Resources.ErrorMessages.GetSystemColor(395, 267), 176, 156);
                OrderRecord.ApplyGridLicense<string, DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, EmbeddedResources.DecodeStringEntry(5, null, 1020556518), 749, 730);
                Evdalor.Resources.Evdalor.SetLocation<System.Windows.Forms.Control>(detailsGrid, new Point(0, 0), 245, 'Ó');
                Evdalor.Resources.Evdalor.SetName<System.Windows.Forms.Control, string>(detailsGrid, OrderRecord.LoadCachedString(771854138, null, 8), 349, 371);

                Evdalor.Controls.CtlLogin.SetGridOption<DevComponents.DotNetBar.SuperGrid.GridPanel>(Evdalor.Resources.Evdalor.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, 726, 693), false, 787, '̡');
                Evdalor.Controls.CtlLogin.SetGridOption<DevComponents.DotNetBar.SuperGrid.GridPanel>(Evdalor.Resources.Evdalor.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, 636, 543), true, 158, '\u00AD');
                Evdalor.Controls.CtlLogin.SetGridOption<DevComponents.DotNetBar.SuperGrid.GridPanel>(Evdalor.Resources.Evdalor.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, 990, 957), true, 983, 'ϣ');
                ThemeHelper.SetColumnAutoSizeMode<DevComponents.DotNetBar.SuperGrid.GridPanel>(Evdalor.Resources.Evdalor.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, 726, 693), DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill, 781, 841);
                Evdalor.Resources.Evdalor.SetHeaderRowHeight<DevComponents.DotNetBar.SuperGrid.GridColumnHeader>(ViewMetrics.GetColumnHeader<DevComponents.DotNetBar.SuperGrid.GridPanel>(Evdalor.Resources.Evdalor.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, 868, 775), 'ƹ', 460), 40, 135, '¬');
                Point3D.AddGridColumn<DevComponents.DotNetBar.SuperGrid.GridColumnCollection, DevComponents.DotNetBar.SuperGrid.GridColumn>(Evdalor.Resources.ErrorMessages.GetColumns<DevComponents.DotNetBar.SuperGrid.GridPanel>(Evdalor.Resources.Evdalor.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, 244, 151), 133, 237), nameColumn, '1', 118);
                Point3D.AddGridColumn<DevComponents.DotNetBar.SuperGrid.GridColumnCollection, DevComponents.DotNetBar.SuperGrid.GridColumn>(Evdalor.Resources.ErrorMessages.GetColumns<DevComponents.DotNetBar.SuperGrid.GridPanel>(Evdalor.Resources.Evdalor.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, 968, 939), 637, 533), layout.ValueColumn, '\u008A', 205);
                OrderRecord.ApplyExpandButton<DevComponents.DotNetBar.SuperGrid.GridPanel>(Evdalor.Resources.Evdalor.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, 232, 139), (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)2, 'Ƥ', 'ǽ');
                SetFilterLevel<DevComponents.DotNetBar.SuperGrid.GridPanel>(Evdalor.Resources.Evdalor.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(detailsGrid, 342, 309), (DevComponents.DotNetBar.SuperGrid.FilterLevel)0, 'ʞ', 732);

                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid.GroupByRow.WatermarkText = EmbeddedResources.DecodeStringEntry(1, null, 1020556345);

                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid.MultiSelect = false;
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid).ReadOnly = true;
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid.RowHeaderIndexOffset = 1;
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid.RowHeaderWidth = 40;
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid).ShowCheckBox = false;
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid.ShowDropShadow = false;
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid.ShowRowGridIndex = true;
                ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)detailsGrid).PrimaryGrid).ShowTreeButton = false;

                ((System.Windows.Forms.Control)detailsGrid).Size = new Size(701, 366);
                ((System.Windows.Forms.Control)detailsGrid).TabIndex = 0;
                ((System.Windows.Forms.Control)detailsGrid).Text = ViewMetrics.ResolveString('M', 6, 839188444);
                #endregion

                #region columns
                nameColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
                nameColumn.HeaderText = EmbeddedResources.DecodeStringEntry(1, null, 1020556302);
                nameColumn.Name = ViewMetrics.ResolveString('n', 0, 839188458);
                nameColumn.ReadOnly = true;

                layout.ValueColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
                layout.ValueColumn.HeaderText = ViewMetrics.ResolveString('â', 1, 839188469);
                layout.ValueColumn.Name = OrderRecord.LoadCachedString(771854207, null, 8);
                layout.ValueColumn.ReadOnly = true;
                #endregion
            }

            {
                this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(containerPanel);
                this.Font = new Font(EmbeddedResources.DecodeStringEntry(2, null, 1020556294), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.Name = EmbeddedResources.DecodeStringEntry(1, null, 1020556414);
                this.Size = new Size(701, 366);
                ((System.Windows.Forms.Control)containerPanel).ResumeLayout(false);
                ((System.Windows.Forms.Control)this).ResumeLayout(false);
            }
        }

        internal static void ShowControl<T0>(T0 control, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            // Runs the step only when (key2 XOR key1) minus 71 is 0 or 1. For example, 'ǧ' (487)
            // XOR 416 is 71, which gives 0 and suspends layout. Any other pair does nothing.
            switch ((key2 ^ key1) - 71)
            {
                case 0:
                    control.SuspendLayout();
                    break;
                case 1:
                    control.Show();
                    break;
            }
        }

        /// <summary>
        /// Sets the style only when (key2 XOR key1) equals 51. Otherwise the call does nothing.
        /// </summary>
        internal static void ApplyStyle<T0>(T0 comboBox, DevComponents.DotNetBar.eDotNetBarStyle style, char key1, short key2) where T0 : ComboBoxEx
        {
            if ((key2 ^ key1) - 51 == 0)
                comboBox.Style = style;
        }

        internal static void SetAutoIncrement<T0>(T0 input, bool enabled, short key1, char key2) where T0 : beeUI.beeDoubleInput
        {
            if ((key1 ^ key2) - 2 == 0)
                ((beeUI.beeDoubleInput)input).AutoSetIncrement = enabled;
        }

        internal static void SetDisplayFormat<T0, T1>(T1 input, T0 format, int key1, int key2) where T0 : class where T1 : NumericInputBase
        {
            if ((key2 ^ key1) - 119 == 0)
                ((NumericInputBase)input).DisplayFormat = (string)(object)format;
        }

        internal static void SetTextColor<T0>(T0 button, Color color, char key1, char key2) where T0 : ButtonX
        {
            if ((key2 ^ key1) - 60 == 0)
                ((ButtonX)button).TextColor = color;
        }

        /// <summary>
        /// A key mismatch returns null rather than the identifier, so callers cannot tell it apart
        /// from a null Identifier.
        /// </summary>
        internal static string GetIdentifier<T0>(T0 selection, short key1, short key2) where T0 : SymbolSelection
        {
            if ((key2 ^ key1) - 83 != 0)
                return null;

            return selection.Identifier;
        }

        internal static void SetCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            if ((key2 ^ key1) - 85 == 0)
                panel.CanvasColor = color;
        }

        internal static void SetFilterLevel<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.FilterLevel level, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            if ((key1 ^ key2) - 66 == 0)
                ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).FilterLevel = level;
        }

        /// <summary>
        /// Returns null on a key mismatch, which is the same result ResourceManager gives for a
        /// missing name.
        /// </summary>
        internal static string GetLocalizedString<T0, T1, T2>(T2 resources, T0 name, T1 culture, short key1, int key2) where T0 : class where T1 : CultureInfo where T2 : ResourceManager
        {
            if ((key1 ^ key2) - 110 != 0)
                return null;

            return resources.GetString((string)(object)name, (CultureInfo)culture);
        }

        internal static void SetEnabled<T0>(T0 control, bool enabled, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            if ((key1 ^ key2) - 60 == 0)
                control.Enabled = enabled;
        }

        /// <summary>
        /// The format is cast to string. On a key mismatch nothing is formatted and null is
        /// returned.
        /// </summary>
        internal static string FormatGuid<T0>(ref Guid guid, T0 format, char key1, short key2) where T0 : class
        {
            if ((key1 ^ key2) - 36 != 0)
                return null;

            return guid.ToString((string)(object)format);
        }

        /// <summary>
        /// Returns null on a key mismatch instead of reading the socket's LingerState.
        /// </summary>
        internal static LingerOption GetLingerOption<T0>(T0 socket, char key1, short key2) where T0 : Socket
        {
            if ((key1 ^ key2) - 126 != 0)
                return null;

            return socket.LingerState;
        }

        /// <summary>
        /// On a key mismatch this returns false and leaves result unchanged, so it looks the same
        /// as a failed parse.
        /// </summary>
        internal static bool TryParseDate<T0, T1, T2>(T0 text, T2 format, T1 provider, DateTimeStyles styles, ref DateTime result, short key1, char key2) where T0 : class where T1 : IFormatProvider where T2 : class
        {
            if ((key2 ^ key1) - 120 != 0)
                return false;

            return DateTime.TryParseExact((string)(object)text, (string)(object)format, (IFormatProvider)provider, styles, out result);
        }

        /// <summary>
        /// A key mismatch returns a fixed 4, not the rectangle's left edge.
        /// </summary>
        internal static int GetLeft(ref Rectangle bounds, short key1, int key2)
        {
            if ((key1 ^ key2) - 101 != 0)
                return 4;

            return bounds.Left;
        }

        internal static void SetRequest<T0, T1>(T0 order, T1 request, short key1, short key2) where T0 : SingleRealMarketOrder where T1 : OrderRequest
        {
            if ((key2 ^ key1) - 3 == 0)
                ((SingleRealMarketOrder)order).Request = (OrderRequest)request;
        }

        internal static void SetRequestDateTime<T0>(T0 order, DateTime requestTime, char key1, char key2) where T0 : RealMarketOrder
        {
            if ((key1 ^ key2) - 100 == 0)
                ((RealMarketOrder)order).RequestDateTime = requestTime;
        }

        internal static void InvokeLegSubscription<T0, T1>(T1 callback, T0 symbol, SubscriptionConnectionResult result, char key1, char key2) where T0 : MultiLegSymbol where T1 : OnMultiLegSubscriptionCompletedDelegate
        {
            if ((key1 ^ key2) - 73 == 0)
                ((OnMultiLegSubscriptionCompletedDelegate)callback).Invoke((MultiLegSymbol)symbol, result);
        }

        /// <summary>
        /// A key mismatch returns true ("differ"), so callers treat the parameters as changed. The
        /// comparison uses the != operator on BrokerOrderParameters, not Equals.
        /// </summary>
        internal static bool ParametersDiffer<T0, T1>(T1 current, T0 other, char key1, char key2) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
        {
            if ((key2 ^ key1) - 51 != 0)
                return true;

            return (BrokerOrderParameters)current != (BrokerOrderParameters)other;
        }

        /// <summary>
        /// A key mismatch returns true, as if the flag were set. Enum.HasFlag throws if the two
        /// values are of different enum types.
        /// </summary>
        internal static bool HasFlagSet<T0, T1>(T0 value, T1 flag, int key1, char key2) where T0 : Enum where T1 : Enum
        {
            if ((key2 ^ key1) - 109 != 0)
                return true;

            return ((Enum)value).HasFlag((Enum)flag);
        }
    }
}
