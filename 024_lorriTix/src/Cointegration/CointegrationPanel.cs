/*
 * Builds the pair monitor panel. The constructor creates five read-only columns on the grid and
 * turns on tree buttons and lines so pair rows can expand into detail panels. It then hooks the
 * expand and right-click handlers, picks positive, negative and neutral text colors from the
 * canvas luminance, and shows zero totals. Dispose clears the grid's rows and drops the monitor
 * and pair references. The Helpers region holds static generic wrappers that each read or set one
 * property of their argument.
 */
using lorriTix.Resources.Classes;
using lorriTix.Resources.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cointegration
{
    /// <summary>
    /// Overspread monitor panel.
    /// </summary>
    sealed partial class CointegrationPanel : System.Windows.Forms.UserControl
    {
        #region Controls Overrides

        /// <summary>
        /// Text color for zero totals: black on a light canvas, white on a dark one.
        /// </summary>
        private readonly Color neutralColor;

        private beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblPaB;
        private System.Windows.Forms.Label lblPaP;
        private System.Windows.Forms.Label lblTotBaht;
        private System.Windows.Forms.Label lblTotP;
        private ToolStripMenuItem resetMenuItem;
        /// <summary>
        /// Holds the bound monitor and the context menu, and carries the negative and positive
        /// total colors in its BackColor and BorderColor.
        /// </summary>
        private PairsGridControl.MonitorControls monitorControls;

        public CointegrationPanel()
        {
            monitorControls = new PairsGridControl.MonitorControls();

            InitializeComponent();

            // NameA and NameB are frozen so they stay visible while scrolling. Pnl and Margin use
            // CurrencyGridCell, which UpdateRowStats relies on when it casts those cells to set a
            // currency symbol.
            var columns = new List<GenericColumnTag>()
            {
                new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true, columnID = GridColumn2.NameA, HeaderText = "", Frozen = true, ReadOnly = true },
                new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true, columnID = GridColumn2.NameB, HeaderText = "", Frozen = true, ReadOnly = true },
                new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true, columnID = GridColumn2.Position, HeaderText = "", ReadOnly = true },
                new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, columnID = GridColumn2.Pnl, HeaderText = "", ReadOnly = true, CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, columnID = GridColumn2.Margin, HeaderText = "", ReadOnly = true, CellType = typeof(CurrencyGridCell) }
            };

            GenericColumnTag.CreateColumns(overspreadGrid.PrimaryGrid, columns, this.Font);
            overspreadGrid.Font = this.Font;

            FrmRealMarketSettingsHeaders.SetPanelOption(overspreadGrid.PrimaryGrid, true, 511, 'ƚ');
            SettingsForm.ApplyGridPanelOptions(overspreadGrid.PrimaryGrid, false, 139, 177);
            overspreadGrid.PrimaryGrid.ReadOnly = true;
            overspreadGrid.PrimaryGrid.MultiSelect = false;
            overspreadGrid.AllowDrop = false;
            frmSpreadSymbols_it.SetElementOption(CointegrationPair_it.GetPanelElement(overspreadGrid.PrimaryGrid, 194, 158), false, 'ʘ', 731);
            overspreadGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            ((GridContainer)overspreadGrid.PrimaryGrid).ShowTreeButton = true;
            overspreadGrid.PrimaryGrid.ShowTreeButtons = true;
            overspreadGrid.PrimaryGrid.ShowTreeLines = true;

            // Expanding rows refreshes their detail panels, and right-clicking a pair row opens
            // the reset menu.
            overspreadGrid.AfterExpand += Overspread_AfterExpand;
            overspreadGrid.CellMouseUp += overspreadGrid_CellMouseUp;

            var colorParameters = StyleManager.MetroColorGeneratorParameters;
            // A luminance above 127 counts as a light canvas and gets darker text colors,
            // otherwise lighter ones; e.g. a luminance of 200 picks Green, Red and Black.
            int luminance = calneVo.Extensions.Luminance(colorParameters.CanvasColor);

            monitorControls.BorderColor = luminance > 127 ? Color.Green : Color.PaleGreen;
            monitorControls.BackColor = luminance > 127 ? Color.Red : Color.Coral;
            neutralColor = luminance > 127 ? Color.Black : Color.White;

            // With no rows yet, both totals are 0, so the labels start as 0.00 in the neutral
            // color.
            UpdateLabels();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Rows are cleared before base.Dispose runs.
                beeSuperGrid.ClearRowsForContainer(overspreadGrid.PrimaryGrid);

                _currentPair = null;
                monitorControls.MonitorControl = null;

                // Components is set to null after disposal, so a second Dispose call skips it.
                if (monitorControls.Components != null)
                {
                    monitorControls.Components.Dispose();
                    monitorControls.Components = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns the control's BackgroundStyle; key and check do not affect the result.
        /// </summary>
        internal static ElementStyle GetBackgroundStyle<T0>(T0 control, short key, short check) where T0 : BaseItemControl
        {
            return control.BackgroundStyle;
        }

        /// <summary>
        /// Sets MultiSelect on the panel to the given value.
        /// </summary>
        internal static void ApplyPanelOptions<T0>(T0 panel, bool value, int key, short check) where T0 : GridPanel
        {
            panel.MultiSelect = value;
        }

        /// <summary>
        /// Sets ShowCheckBox on the container to the given value.
        /// </summary>
        internal static void ApplyContainerOptions<T0>(T0 container, bool value, char key, short check) where T0 : GridContainer
        {
            container.ShowCheckBox = value;
        }

        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, char key, char check) where T0 : GridPanel
        {
            return panel.GroupByRow;
        }

        /// <summary>
        /// Returns the panel that the mouse event refers to.
        /// </summary>
        internal static GridPanel GetGridPanel<T0>(T0 args, short key, int check) where T0 : GridCellMouseEventArgs
        {
            return args.GridPanel;
        }

        internal static void SetAxisEnabled<T0>(T0 scrollBar, bool value, int key, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.AxisScrollBar
        {
            scrollBar.Enabled = value;
        }

        #endregion
    }
}
