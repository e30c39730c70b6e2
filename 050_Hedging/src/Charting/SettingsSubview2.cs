/*
 * Builds a settings view around one grid of option securities and supplies a set of static
 * wrappers. The constructor first creates the ctlSettingsTop holder, then lets InitializeComponent
 * create the layout table and grid inside it, then adds the columns through
 * initSettingsHedgingGrids, and only then adjusts grid options, hides the group-by row, sets the
 * empty-grid text and hooks double-click. Each static wrapper reads or sets one property, or makes
 * one call, on the object it is given, and none of them uses its key arguments.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

namespace Charting
{
    internal sealed partial class SettingsSubview2 : GridViewBase
    {
        private System.Windows.Forms.Label label_AssetsReadOnly;

        private DevComponents.DotNetBar.PanelEx panelEx1;

        private IxroLio.Hedging.SubViews.ctlSubviewSettings.ႨႰ ctlSettingsTop;

        public SettingsSubview2()
        {
            // Must run before InitializeComponent, which assigns ctlSettingsTop.Ⴗ and
            // ctlSettingsTop.Ⴄ and would throw a NullReferenceException on a null holder.
            ctlSettingsTop = new IxroLio.Hedging.SubViews.ctlSubviewSettings.ႨႰ();
            InitializeComponent();
            // Runs after InitializeComponent because it adds columns to
            // ctlSettingsTop.Ⴄ.PrimaryGrid, which exists only once that method has run.
            initSettingsHedgingGrids();
            GridHelpers.ႨႥ<SuperGridControl, System.Drawing.Font>(ctlSettingsTop.Ⴄ, StrategySettingsPanel.GetControlFont<Control>(this, 66, 55), 'ϕ', 904);
            GridHelpers.ႨႷ<GridPanel>(ctlSettingsTop.Ⴄ.PrimaryGrid, false, 105, 'N');
            IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.Ⴄ<GridPanel>(ctlSettingsTop.Ⴄ.PrimaryGrid, true, 'f', ';');
            SecurityChartPanel.SetReadOnly<GridContainer>(ctlSettingsTop.Ⴄ.PrimaryGrid, false, '~', 90);
            IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.Ⴄ<GridPanel>(ctlSettingsTop.Ⴄ.PrimaryGrid, true, 'ǂ', 'Ɯ');
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ႣႷ<Control>(ctlSettingsTop.Ⴄ, true, 472, 502);
            // Both the group-by row and its filter image are turned off; setting only Visible
            // would leave FilterImageVisibility at its previous value if the row were shown again
            // later.
            ctlSettingsTop.Ⴄ.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Never;
            ctlSettingsTop.Ⴄ.PrimaryGrid.GroupByRow.Visible = false;
            // NoRowsText is what the grid shows while INT_FullRedraw has added no rows, for
            // example when every option was skipped.
            ctlSettingsTop.Ⴄ.PrimaryGrid.NoRowsText = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(3, 935025669, '¨', null);
            // Double-clicking a ThresholdActive cell toggles that option's active flag; the
            // handler ignores cells in other columns.
            ctlSettingsTop.Ⴄ.CellDoubleClick += onCellDoubleClick;
        }

        /// <summary>
        /// Releases be only on explicit disposal; setting it to null makes a second Dispose call
        /// skip it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (be != null)
                {
                    be.Dispose();
                    be = null;
                }
            }

            base.Dispose(disposing);
        }

        internal static System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetDataPoints<T0>(T0 series, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            return series.Points;
        }

        /// <summary>
        /// The same handler receives both MouseWheel and MouseMove events. If handler is not a
        /// MouseEventHandler, the as cast yields null, and adding a null delegate leaves both
        /// events unchanged.
        /// </summary>
        internal static void AddMouseHandlers<T0, T1>(T0 control, T1 handler, int key1, short key2) where T0 : Control
        {
            MouseEventHandler mouseHandler = handler as MouseEventHandler;
            control.MouseWheel += mouseHandler;
            control.MouseMove += mouseHandler;
        }

        internal static void SetControlBackColor<T0>(T0 control, System.Drawing.Color color, int key1, int key2) where T0 : Control
        {
            control.BackColor = color;
        }

        /// <summary>
        /// Only BackSecondaryColor changes and the chart's BackColor keeps its value, so the given
        /// color appears only where the chart's back gradient or hatch uses the second color.
        /// </summary>
        internal static void SetChartBackColor<T0>(T0 chart, System.Drawing.Color color, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            chart.BackSecondaryColor = color;
        }

        internal static void SetBorderWidth<T0>(T0 properties, int width, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            properties.BorderWidth = width;
        }

        internal static void SetControlSize<T0>(T0 control, System.Drawing.Size size, char key1, short key2) where T0 : Control
        {
            control.Size = size;
        }

        internal static TableLayoutControlCollection GetControlCollection<T0>(T0 panel, int key1, short key2) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }

        internal static void SetCheckState<T0>(T0 checkBox, CheckState state, short key1, short key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            checkBox.CheckState = state;
        }

        internal static void ResetInputPosition2<T0>(T0 control, char key1, short key2) where T0 : DevComponents.Editors.VisualControlBase
        {
            control.ResetInputPosition();
        }

        internal static System.Collections.IEnumerator GetArrangedEnumerator<T0>(T0 collection, short key1, short key2) where T0 : System.Windows.Forms.Layout.ArrangedElementCollection
        {
            return collection.GetEnumerator();
        }

        internal static void RemoveTradeFromList<T0, T1>(T0 list, T1 trade, bool flag, short key1, int key2) where T0 : galdaLio.TradeList where T1 : galdaLio.Trade
        {
            list.RemoveTrade(trade, flag);
        }

        internal static void SetHighlight<T0>(T0 control, bool highlight, int key1, int key2) where T0 : IxroLio.UI.Controls.Parts.ctlStrategyPropertiesHorizontal
        {
            control.Highlight = highlight;
        }

        internal static Guid GetTradeId<T0>(T0 trade, int key1, int key2) where T0 : galdaLio.Trade
        {
            return trade.ObjectID;
        }

        internal static void SetTabAlignment<T0>(T0 tabControl, DevComponents.DotNetBar.eTabStripAlignment alignment, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.TabAlignment = alignment;
        }

        /// <summary>
        /// Only the bottom border of the style is set; the other three sides keep their border
        /// types.
        /// </summary>
        internal static void SetBorderStyle<T0>(T0 style, DevComponents.DotNetBar.eStyleBorderType borderType, int key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderBottom = borderType;
        }

        /// <summary>
        /// The dark and light grip colors are given the same color scheme part.
        /// </summary>
        internal static void SetGripColors<T0>(T0 splitter, DevComponents.DotNetBar.eColorSchemePart part, short key1, int key2) where T0 : DevComponents.DotNetBar.ExpandableSplitter
        {
            splitter.GripDarkColorSchemePart = part;
            splitter.GripLightColorSchemePart = part;
        }

        internal static void SetOrderManagerId<T0>(T0 orderManager, Guid id, int key1, char key2) where T0 : DataFeed.ctlBaseOrderManager
        {
            orderManager.ID = id;
        }
    }
}
