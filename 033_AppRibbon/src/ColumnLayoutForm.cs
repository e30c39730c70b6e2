/*
 * Keeps a single static instance of a Metro form that shows two grids inside a tab control: one
 * exposed by a RibbonOverSpreadScanner.GridScanner, and an editable grid used for columns.
 * ShowInstance creates the form on first use and brings it to the front. CloseInstance closes it
 * through CloseSafely, which moves the close onto the form's own thread when needed. The private
 * constructor creates the scanner, styles both grids, calls BuildColumns, colours the tab strip to
 * match the Metro canvas and then runs the refresh tick handler once.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using beeUI;
using brameDor.Resources.Forms;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class ColumnLayoutForm : DevComponents.DotNetBar.Metro.MetroForm
    {

        // Fields

        public static ColumnLayoutForm Instance;
        
        private DevComponents.DotNetBar.SuperTabControl tabControl;

        private DevComponents.DotNetBar.SuperTabControlPanel tabPanel;
        private DevComponents.DotNetBar.SuperTabControlPanel secondaryTabPanel;
        private DevComponents.DotNetBar.SuperTabItem gridTab;
        private beeSuperGrid grid;
        private DevComponents.DotNetBar.PanelEx leftPanel;
        private DevComponents.DotNetBar.PanelEx rightPanel;
        private DevComponents.DotNetBar.PanelEx bottomPanel;

        internal static int[] ColumnIndexMap;
        private RibbonOverSpreadScanner.GridScanner scanner;


        /// <summary>
        /// Creation is lazy: the constructor runs only when Instance is null, so repeated calls
        /// reuse and re-show the same form.
        /// </summary>
        public static void ShowInstance()
        {
            if (Instance == null)
                Instance = new ColumnLayoutForm();

            chartBacktest.Ⴀ<Control>(Instance, 'ɱ', 523);
            Instance.BringToFront();
        }

        public static void CloseInstance()
        {
            // If Instance is null, the type test below fails and the call does nothing, so calling
            // this before any ShowInstance is harmless.
            MetroForm metroForm = Instance;

            if (metroForm is ColumnLayoutForm)
                (metroForm as ColumnLayoutForm).CloseSafely();
        }


        // Constructors and Destructors

        private ColumnLayoutForm()
        {
            // The scanner has to exist before the next lines, because the styling below reads
            // scanner.Ⴐ and would throw otherwise.
            scanner = new RibbonOverSpreadScanner.GridScanner();
            ႼႼ();

            IEnumerable<char> iconPath = RibbonIcebergStrategy3DAnalysis.Ⴓ(OrderConfirmationOptions.Ⴗ<AppDomain>(RibbonWindow.ႰႷ(734, '˓'), 930, 952), frmMain.Ⴍ('n', 869900181, 5), frmMainImages.Ⴍ(6, 8, 323201182, 14), 932, 'λ');

            // The `as string` cast yields null when iconPath is not a string, and the Icon is
            // built only when this check returns true.
            if (RibbonIcebergStrategyPlanning.Ⴀ(iconPath as string, 'Ɣ', 'ǁ'))
                RibbonOverSpreadScanner.Ⴗ(this, new Icon((string)iconPath), 1005, 930);

            ScanStatusControl.Ⴀ(scanner.Ⴐ, this.Font, '{', 1);

            scanner.Ⴐ.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            scanner.Ⴐ.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Regular);
            scanner.Ⴐ.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TextColor = RibbonIcebergIVCompare.Ⴃ(216, 233);
            scanner.Ⴐ.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            // The scanner grid allows single selection only, while the columns grid below allows
            // multiple selection and editing.
            scanner.Ⴐ.PrimaryGrid.MultiSelect = false;
            scanner.Ⴐ.PrimaryGrid.NoRowsText = frmMainImages.Ⴍ(3, 11, 323201773, 12);
            RibbonIcebergStrategyHedgingCharts.Ⴐ<GridContainer>(scanner.Ⴐ.PrimaryGrid, false, 'ͺ', 774);
            PowerSavingsPanel.ApplyGridPanelHeaders(scanner.Ⴐ.PrimaryGrid, false, 377, 313);
            brameDor.MethodExtensions.Ⴅ(scanner.Ⴐ.PrimaryGrid, true, 95, ' ');
            RibbonIcebergStrategyHedgingCharts.Ⴐ<GridContainer>(scanner.Ⴐ.PrimaryGrid, true, 'm', 16);
            PowerSavingsPanel.ApplyGridPanelHeaders(scanner.Ⴐ.PrimaryGrid, true, 508, 446);
            ctlSidebarBacktest.Ⴜ(scanner.Ⴐ.PrimaryGrid, true, 263, 284);
            scanner.Ⴐ.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Cell;
            // The two grids get different Tag values (Scanner and Columns), so code that reads a
            // grid's Tag can tell which grid it is handling.
            scanner.Ⴐ.PrimaryGrid.Tag = ColumnLayoutForm.TabKind.Scanner;
            RibbonIcebergOptionsEvaluator3D.ႣႳ(scanner.Ⴐ.PrimaryGrid, 'Ɛ', 490);
            scanner.Ⴐ.CellMouseUp += OnGridCellMouseDown;

            // grid is dereferenced from here on, so it must already be set by this point in the
            // constructor.
            beeUI.GridStyle.SetSuperGridStyle(grid, this.Font);
            grid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Regular);
            grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TextColor = Color.Silver;
            grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            grid.PrimaryGrid.MultiSelect = true;
            grid.PrimaryGrid.NoRowsText = ctlWelcome.Ⴗ(844014036, null, 1, 14);
            grid.PrimaryGrid.ReadOnly = false;
            grid.PrimaryGrid.ShowRowHeaders = true;
            grid.PrimaryGrid.ShowToolTips = true;
            grid.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Cell;
            grid.PrimaryGrid.Tag = ColumnLayoutForm.TabKind.Columns;

            BuildColumns();
            // This copies the static ShowErrorWindows value once, when the form is built; nothing
            // shown here updates it later.
            scanner.Ⴓ.Checked = brameDor.frmDatafeedConnectionLost.ShowErrorWindows;

            tabControl.TabStripColor.Background.Colors = new Color[]
            {
                DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor
            };
            // The close-box image contrasts with the canvas: a canvas luminance of 200 gives a
            // black image, and 60 gives a white one.
            tabControl.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
            tabControl.SelectedTabIndex = 0;

            // Calling the tick handler directly, with a null sender and null args, runs its work
            // once before the first timer tick, so the handler must accept nulls.
            OnRefreshTimerTick(null, null);
        }

        public void CloseSafely()
        {
            // When called from another thread, this hands a MethodInvoker to a helper together
            // with this form instead of calling Close directly, because WinForms controls should
            // only be touched on the thread that created them.
            if (InvokeRequired)
                RibbonIcebergStrategyMontecarlo.Ⴀ<Control, Delegate>(this, new MethodInvoker(ႭႣႣ), 1019, 911);
            else
                this.Close();
        }
    }
}
