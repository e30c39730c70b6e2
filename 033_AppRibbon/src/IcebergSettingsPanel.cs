/*
 * Loads the Iceberg strategy, chain and futures options into check boxes and combo boxes, and
 * writes them back when asked. The constructor reads stored values from beeSettings and RibbonFile
 * and resets any out-of-range index to a default. Nothing is stored until SaveSettings is called.
 * Controls live partly in this class's own fields and partly in the shared pCharts holder. Ticking
 * restore-hedging or restore-planning posts a confirmation dialog. Declining unticks the box,
 * while accepting sets a flag so later ticks skip the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    /// <summary>
    /// Settings panel for strategy, chain and futures options.
    /// </summary>
    internal sealed class IcebergSettingsPanel : UserControl
    {
        /// <summary>
        /// Owns the tooltip created in InitializeComponent, so disposing it in Dispose also
        /// releases that tooltip.
        /// </summary>
        private IContainer components;

        private beeUI.beeTableLayoutPanel Main_setpan_table;
        private System.Windows.Forms.Label lblOptionsReplace;
        private CheckBoxX chkOptionsReplace;
        private GroupPanel paneOther;
        private System.Windows.Forms.Label lblOptionsFitToDelta;
        private CheckBoxX chkOptionsFitToDelta;
        private System.Windows.Forms.Label lblCalculationDelay;
        private ComboBoxEx ComboBoxEx_StrikeShow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblOptionsMode;
        private CheckBoxX chkAutoPaperTrading;

        /// <summary>
        /// Created at field initialisation because InitializeComponent assigns many controls into
        /// it. It also carries the planningTermsAccepted flag read by the planning handler.
        /// </summary>
        private RibbonWindow.SettingsPanelControls pCharts = new RibbonWindow.SettingsPanelControls();

        /// <summary>
        /// Becomes true once the hedging dialog is accepted. From then on the hedging handler
        /// returns at once, so the dialog appears at most once per panel instance.
        /// </summary>
        private bool checkingTerms = false;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public IcebergSettingsPanel()
        {
            // Must run first, since every control touched below is created here.
            InitializeComponent();

            // These colours are set after InitializeComponent, so they replace the colours
            // assigned there.
            pCharts.paneGraph.CanvasColor = ResourceLookup.GetPanelColor('ϊ', 'β');
            pCharts.paneGraph.BackColor = ResourceLookup.GetPanelColor('ˌ', 'ʴ');
            pCharts.group_showgraph.CanvasColor = ResourceLookup.GetPanelColor('Ř', 'Ġ');
            pCharts.group_showgraph.BackColor = ResourceLookup.GetPanelColor('!', 'Y');
            paneOther.CanvasColor = ResourceLookup.GetPanelColor('͛', '̣');
            paneOther.BackColor = ResourceLookup.GetPanelColor('Æ', '¾');

            pCharts.cboFutureChainMode.Items.Clear();
            pCharts.cboFutureChainMode.Items.Add(Common.FutureChainModeOption1());
            pCharts.cboFutureChainMode.Items.Add(Common.FutureChainModeOption2());
            // This default is temporary and is overwritten by the stored mode further down.
            pCharts.cboFutureChainMode.SelectedIndex = 1;

            pCharts.cboStrikeOrder.Items.Clear();
            pCharts.cboStrikeOrder.Items.Add(Common.StrikeOrderOption1());
            pCharts.cboStrikeOrder.Items.Add(Common.StrikeOrderOption2());
            pCharts.cboStrikeOrder.SelectedIndex = 0;

            ComboBoxEx_StrikeShow.Items.Clear();
            // Each item carries a value of 0, 1 or 2, and the stored chain mode is later matched
            // by that value, not by list position.
            RibbonNewsReader.AddComboItem(ComboBoxEx_StrikeShow, FrmSettings.ChainModeOption1(), 0, 'Ř', 'Ů');
            RibbonNewsReader.AddComboItem(ComboBoxEx_StrikeShow, FrmSettings.ChainModeOption2(), 1, '̼', '̊');
            RibbonNewsReader.AddComboItem(ComboBoxEx_StrikeShow, FrmSettings.ChainModeOption3(), 2, 'Ń', 'ŵ');

            // The stored mode is checked against the two items just added. For example, a stored 5
            // or -1 falls back to index 1.
            int futureChainMode = RibbonFile.GetFutureChainMode(183, 167);
            if (futureChainMode < 0 || futureChainMode >= pCharts.cboFutureChainMode.Items.Count)
            {
                futureChainMode = 1;
            }
            pCharts.cboFutureChainMode.SelectedIndex = futureChainMode;

            // With two items, only 0 and 1 are valid; anything else falls back to 0.
            int strikeOrder = beeSettings.Iceberg.Chain.StrikeOrder;
            if (strikeOrder < 0 || strikeOrder >= pCharts.cboStrikeOrder.Items.Count)
            {
                strikeOrder = 0;
            }
            pCharts.cboStrikeOrder.SelectedIndex = strikeOrder;

            // Restore strategy behavior from Global Settings
            chkOptionsReplace.Checked = beeSettings.Iceberg.Strategy.RestoreHedging;
            pCharts.chkRestorePlanning.Checked = beeSettings.Iceberg.Strategy.RestorePlanning;
            pCharts.chkShowMessages.Checked = beeSettings.Iceberg.Strategy.ShowMessagesWindow;
            chkOptionsFitToDelta.Checked = beeSettings.Chart.OptionsStrategyLinkEnabled;
            pCharts.chkSnapshots.Checked = beeSettings.Iceberg.Strategy.SnapshotsEnabled;
            pCharts.chkAutoStop.Checked = beeSettings.Iceberg.Chain.AutoStop;
            chkAutoPaperTrading.Checked = beeSettings.Iceberg.Strategy.AutoPaperTrading;

            // The range 0 to 2 matches the three values given to AddComboItem. A stored 3 becomes
            // 0.
            int chainMode = beeSettings.Iceberg.Chain.Mode;
            if (chainMode < 0 || chainMode > 2)
            {
                chainMode = 0;
            }
            beeUI.ComboItem.SetComboItem(ComboBoxEx_StrikeShow, chainMode);

            // Handlers are attached only after the saved states are restored, so loading a ticked
            // box does not open a confirmation dialog.
            chkOptionsReplace.CheckedChanged += new EventHandler(chkOptionsReplace_CheckedChanged);
            pCharts.chkRestorePlanning.CheckedChanged += new EventHandler(chkRestorePlanning_CheckedChanged);
        }

        #region Public calls
        /// <summary>
        /// Saves the settings.
        /// </summary>
        public void SaveSettings()
        {
            // Each control is read back here, and a combo index goes straight into storage. The
            // stored value is validated again on the next load.
            Program.SetFutureChainMode(pCharts.cboFutureChainMode.SelectedIndex, 904, 1002);
            beeSettings.Iceberg.Strategy.RestoreHedging = chkOptionsReplace.Checked;
            beeSettings.Iceberg.Strategy.RestorePlanning = pCharts.chkRestorePlanning.Checked;
            beeSettings.Iceberg.Strategy.ShowMessagesWindow = pCharts.chkShowMessages.Checked;
            beeSettings.Chart.OptionsStrategyLinkEnabled = chkOptionsFitToDelta.Checked;
            beeSettings.Iceberg.Strategy.SnapshotsEnabled = pCharts.chkSnapshots.Checked;
            // Reads the value attached to the selected item, falling back to 0.
            beeSettings.Iceberg.Chain.Mode = beeUI.ComboItem.GetComboValue(ComboBoxEx_StrikeShow, 0);
            beeSettings.Iceberg.Chain.AutoStop = pCharts.chkAutoStop.Checked;
            beeSettings.Iceberg.Chain.StrikeOrder = pCharts.cboStrikeOrder.SelectedIndex;
            beeSettings.Iceberg.Strategy.AutoPaperTrading = chkAutoPaperTrading.Checked;
        }
        #endregion

        #region Internal Implementation
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three group panels, placed in rows 1, 3 and 5 of the main table, along with
        /// their inner tables. Layout stays suspended until every control is added, then is
        /// resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IcebergSettingsPanel));
            this.Main_setpan_table = new beeUI.beeTableLayoutPanel();
            this.pCharts.paneGraph = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pCharts.tlpGraph = new beeUI.beeTableLayoutPanel();
            this.pCharts.lblFutureChainMode = new System.Windows.Forms.Label();
            this.pCharts.cboFutureChainMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.pCharts.group_showgraph = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pCharts.table_graph_positions = new beeUI.beeTableLayoutPanel();
            this.pCharts.lblStrategyTitle = new System.Windows.Forms.Label();
            this.pCharts.lblRestoreHedging = new System.Windows.Forms.Label();
            this.lblOptionsReplace = new System.Windows.Forms.Label();
            this.chkOptionsReplace = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pCharts.chkRestorePlanning = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.paneOther = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pCharts.Table_other = new beeUI.beeTableLayoutPanel();
            this.pCharts.lblShowMessages = new System.Windows.Forms.Label();
            this.pCharts.chkShowMessages = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblOptionsFitToDelta = new System.Windows.Forms.Label();
            this.chkOptionsFitToDelta = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pCharts.lblSnapshots = new System.Windows.Forms.Label();
            this.pCharts.chkSnapshots = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblCalculationDelay = new System.Windows.Forms.Label();
            this.ComboBoxEx_StrikeShow = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.pCharts.chkAutoStop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblOptionsMode = new System.Windows.Forms.Label();
            this.pCharts.cboStrikeOrder = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.pCharts.lblAutoPaperTrading = new System.Windows.Forms.Label();
            this.chkAutoPaperTrading = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pCharts.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Main_setpan_table.SuspendLayout();
            this.pCharts.paneGraph.SuspendLayout();
            this.pCharts.tlpGraph.SuspendLayout();
            this.pCharts.group_showgraph.SuspendLayout();
            this.pCharts.table_graph_positions.SuspendLayout();
            this.paneOther.SuspendLayout();
            this.pCharts.Table_other.SuspendLayout();
            this.SuspendLayout();
            // 
            // Main_setpan_table
            // 
            resources.ApplyResources(this.Main_setpan_table, frmUIPreview.DecodeString(7, null, 1354105181));
            this.Main_setpan_table.Controls.Add(this.pCharts.paneGraph, 1, 3);
            this.Main_setpan_table.Controls.Add(this.pCharts.group_showgraph, 1, 1);
            this.Main_setpan_table.Controls.Add(this.paneOther, 1, 5);
            this.Main_setpan_table.Name = frmUIPreview.DecodeString(4, null, 1354105182);
            // 
            // paneGraph
            // 
            this.pCharts.paneGraph.BackColor = frmMain.GetPanelBackColor(570, 607);
            this.pCharts.paneGraph.CanvasColor = System.Drawing.Color.Empty;
            this.pCharts.paneGraph.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pCharts.paneGraph.Controls.Add(this.pCharts.tlpGraph);
            this.pCharts.paneGraph.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pCharts.paneGraph, RibbonIcebergPortfolio.DecodeString(45597679, null, 4));
            this.pCharts.paneGraph.Name = RibbonIcebergPortfolio.DecodeString(45597672, null, 3);
            this.pCharts.paneGraph.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pCharts.paneGraph.Style.BackColorGradientAngle = 90;
            this.pCharts.paneGraph.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pCharts.paneGraph.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pCharts.paneGraph.Style.BorderBottomWidth = 1;
            this.pCharts.paneGraph.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pCharts.paneGraph.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pCharts.paneGraph.Style.BorderLeftWidth = 1;
            this.pCharts.paneGraph.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pCharts.paneGraph.Style.BorderRightWidth = 1;
            this.pCharts.paneGraph.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pCharts.paneGraph.Style.BorderTopWidth = 1;
            this.pCharts.paneGraph.Style.CornerDiameter = 4;
            this.pCharts.paneGraph.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pCharts.paneGraph.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pCharts.paneGraph.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pCharts.paneGraph.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pCharts.paneGraph.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pCharts.paneGraph.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tlpGraph
            // 
            this.pCharts.tlpGraph.BackColor = ResourceLookup.GetPanelColor('ʖ', 'ˮ');
            resources.ApplyResources(this.pCharts.tlpGraph, ResourceLookup.DecodeString('¨', 144711851, null, 8));
            this.pCharts.tlpGraph.Controls.Add(this.pCharts.lblFutureChainMode, 0, 1);
            this.pCharts.tlpGraph.Controls.Add(this.pCharts.cboFutureChainMode, 2, 1);
            this.pCharts.tlpGraph.Name = ResourceLookup.DecodeString(':', 144711847, null, 4);
            // 
            // lblFutureChainMode
            // 
            resources.ApplyResources(this.pCharts.lblFutureChainMode, RibbonIcebergPortfolio.DecodeString(45597672, null, 7));
            this.pCharts.tlpGraph.SetColumnSpan(this.pCharts.lblFutureChainMode, 2);
            this.pCharts.lblFutureChainMode.Name = RibbonIcebergPortfolio.DecodeString(45597678, null, 1);
            // 
            // cboFutureChainMode
            // 
            this.pCharts.tlpGraph.SetColumnSpan(this.pCharts.cboFutureChainMode, 2);
            this.pCharts.cboFutureChainMode.DisplayMember = RibbonIcebergPortfolio.DecodeString(45597689, null, 0);
            resources.ApplyResources(this.pCharts.cboFutureChainMode, frmOptimizeParameter.DecodeString(6, null, 826341400, 10L));
            this.pCharts.cboFutureChainMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.pCharts.cboFutureChainMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pCharts.cboFutureChainMode.FormattingEnabled = true;
            this.pCharts.cboFutureChainMode.Name = frmOptimizeParameter.DecodeString(8, null, 826341398, 6L);
            this.pCharts.cboFutureChainMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // group_showgraph
            // 
            this.pCharts.group_showgraph.BackColor = frmMain.GetPanelBackColor(364, 265);
            this.pCharts.group_showgraph.CanvasColor = System.Drawing.Color.Empty;
            this.pCharts.group_showgraph.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pCharts.group_showgraph.Controls.Add(this.pCharts.table_graph_positions);
            this.pCharts.group_showgraph.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pCharts.group_showgraph, frmOptimizeParameter.DecodeString(8, null, 826341407, 7L));
            this.pCharts.group_showgraph.Name = frmOptimizeParameter.DecodeString(7, null, 826341392, 12L);
            this.pCharts.group_showgraph.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pCharts.group_showgraph.Style.BackColorGradientAngle = 90;
            this.pCharts.group_showgraph.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pCharts.group_showgraph.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pCharts.group_showgraph.Style.BorderBottomWidth = 1;
            this.pCharts.group_showgraph.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pCharts.group_showgraph.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pCharts.group_showgraph.Style.BorderLeftWidth = 1;
            this.pCharts.group_showgraph.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pCharts.group_showgraph.Style.BorderRightWidth = 1;
            this.pCharts.group_showgraph.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pCharts.group_showgraph.Style.BorderTopWidth = 1;
            this.pCharts.group_showgraph.Style.CornerDiameter = 4;
            this.pCharts.group_showgraph.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pCharts.group_showgraph.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pCharts.group_showgraph.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pCharts.group_showgraph.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pCharts.group_showgraph.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pCharts.group_showgraph.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // table_graph_positions
            // 
            this.pCharts.table_graph_positions.BackColor = ResourceLookup.GetPanelColor('˲', 'ʊ');
            resources.ApplyResources(this.pCharts.table_graph_positions, frmStrategySettings.DecodeString(30, 5, 182111332, null));
            this.pCharts.table_graph_positions.Controls.Add(this.pCharts.lblStrategyTitle, 0, 1);
            this.pCharts.table_graph_positions.Controls.Add(this.pCharts.lblRestoreHedging, 0, 2);
            this.pCharts.table_graph_positions.Controls.Add(this.lblOptionsReplace, 0, 3);
            this.pCharts.table_graph_positions.Controls.Add(this.chkOptionsReplace, 2, 2);
            this.pCharts.table_graph_positions.Controls.Add(this.pCharts.chkRestorePlanning, 2, 3);
            this.pCharts.table_graph_positions.Name = frmStrategySettings.DecodeString(5, 5, 182111332, null);
            // 
            // lblStrategyTitle
            // 
            resources.ApplyResources(this.pCharts.lblStrategyTitle, frmOptimizeParameter.DecodeString(5, null, 826341413, 10L));
            this.pCharts.lblStrategyTitle.BackColor = ResourceLookup.GetPanelColor('β', 'ϊ');
            this.pCharts.table_graph_positions.SetColumnSpan(this.pCharts.lblStrategyTitle, 4);
            this.pCharts.lblStrategyTitle.Name = frmOptimizeParameter.DecodeString(2, null, 826341410, 13L);
            // 
            // lblRestoreHedging
            // 
            resources.ApplyResources(this.pCharts.lblRestoreHedging, frmMain_it.DecodeString(1083112238, 12, 0));
            this.pCharts.table_graph_positions.SetColumnSpan(this.pCharts.lblRestoreHedging, 2);
            this.pCharts.lblRestoreHedging.Name = frmMain_it.DecodeString(1083112236, 2, 2);
            // 
            // lblOptionsReplace
            // 
            resources.ApplyResources(this.lblOptionsReplace, frmStrategySettings.DecodeString(13, 5, 182111383, null));
            this.pCharts.table_graph_positions.SetColumnSpan(this.lblOptionsReplace, 2);
            this.lblOptionsReplace.Name = frmStrategySettings.DecodeString(2, 7, 182111381, null);
            // 
            // chkOptionsReplace
            // 
            this.chkOptionsReplace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkOptionsReplace, frmStrategySettings.DecodeString(14, 8, 182111383, null));
            this.chkOptionsReplace.Name = frmStrategySettings.DecodeString(4, 8, 182111383, null);
            this.chkOptionsReplace.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkRestorePlanning
            // 
            this.pCharts.chkRestorePlanning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.pCharts.chkRestorePlanning, frmMain_it.DecodeString(1083112246, 3, 3));
            this.pCharts.chkRestorePlanning.Name = frmMain_it.DecodeString(1083112247, 8, 2);
            this.pCharts.chkRestorePlanning.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // paneOther
            // 
            this.paneOther.BackColor = frmMain.GetPanelBackColor(600, 573);
            this.paneOther.CanvasColor = RibbonIcebergVolatilityFinder.GetCanvasColor(665, 'ʧ');
            this.paneOther.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.paneOther.Controls.Add(this.pCharts.Table_other);
            this.paneOther.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.paneOther, frmStrategySettings.DecodeString(7, 0, 182111384, null));
            this.paneOther.Name = frmStrategySettings.DecodeString(5, 1, 182111385, null);
            this.paneOther.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.paneOther.Style.BackColorGradientAngle = 90;
            this.paneOther.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.paneOther.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.paneOther.Style.BorderBottomWidth = 1;
            this.paneOther.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.paneOther.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.paneOther.Style.BorderLeftWidth = 1;
            this.paneOther.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.paneOther.Style.BorderRightWidth = 1;
            this.paneOther.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.paneOther.Style.BorderTopWidth = 1;
            this.paneOther.Style.CornerDiameter = 4;
            this.paneOther.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.paneOther.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.paneOther.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.paneOther.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.paneOther.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.paneOther.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // Table_other
            // 
            this.pCharts.Table_other.BackColor = ResourceLookup.GetPanelColor('ç', '\u009F');
            resources.ApplyResources(this.pCharts.Table_other, RibbonIcebergIVCompare.DecodeString(5, 10, 2046528013, 10));
            this.pCharts.Table_other.Controls.Add(this.pCharts.lblShowMessages, 0, 1);
            this.pCharts.Table_other.Controls.Add(this.pCharts.chkShowMessages, 2, 1);
            this.pCharts.Table_other.Controls.Add(this.lblOptionsFitToDelta, 0, 2);
            this.pCharts.Table_other.Controls.Add(this.chkOptionsFitToDelta, 2, 2);
            this.pCharts.Table_other.Controls.Add(this.pCharts.lblSnapshots, 0, 3);
            this.pCharts.Table_other.Controls.Add(this.pCharts.chkSnapshots, 2, 3);
            this.pCharts.Table_other.Controls.Add(this.lblCalculationDelay, 0, 6);
            this.pCharts.Table_other.Controls.Add(this.ComboBoxEx_StrikeShow, 2, 6);
            this.pCharts.Table_other.Controls.Add(this.label1, 0, 4);
            this.pCharts.Table_other.Controls.Add(this.pCharts.chkAutoStop, 2, 4);
            this.pCharts.Table_other.Controls.Add(this.lblOptionsMode, 0, 7);
            this.pCharts.Table_other.Controls.Add(this.pCharts.cboStrikeOrder, 2, 7);
            this.pCharts.Table_other.Controls.Add(this.pCharts.lblAutoPaperTrading, 0, 5);
            this.pCharts.Table_other.Controls.Add(this.chkAutoPaperTrading, 2, 5);
            this.pCharts.Table_other.Name = RibbonIcebergIVCompare.DecodeString(5, 7, 2046528013, 0);
            // 
            // lblShowMessages
            // 
            resources.ApplyResources(this.pCharts.lblShowMessages, RibbonChart.DecodeString(2, 1596269368, 11));
            this.pCharts.Table_other.SetColumnSpan(this.pCharts.lblShowMessages, 2);
            this.pCharts.lblShowMessages.Name = RibbonChart.DecodeString(1, 1596269371, 5);
            // 
            // chkShowMessages
            // 
            this.pCharts.chkShowMessages.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.pCharts.chkShowMessages, frmUIPreview.DecodeString(8, null, 1354105136));
            this.pCharts.chkShowMessages.Name = frmUIPreview.DecodeString(6, null, 1354105150);
            this.pCharts.chkShowMessages.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblOptionsFitToDelta
            // 
            resources.ApplyResources(this.lblOptionsFitToDelta, RibbonIcebergPortfolio.DecodeString(45597575, null, 5));
            this.pCharts.Table_other.SetColumnSpan(this.lblOptionsFitToDelta, 2);
            this.lblOptionsFitToDelta.Name = RibbonIcebergPortfolio.DecodeString(45597573, null, 7);
            this.pCharts.toolTip.SetToolTip(this.lblOptionsFitToDelta, resources.GetString(RibbonIcebergIVCompare.DecodeString(3, 7, 2046528012, 8)));
            // 
            // chkOptionsFitToDelta
            // 
            this.chkOptionsFitToDelta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkOptionsFitToDelta, ResourceLookup.DecodeString('\u0088', 144711906, null, 8));
            this.chkOptionsFitToDelta.Name = ResourceLookup.DecodeString('À', 144711912, null, 2);
            this.chkOptionsFitToDelta.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pCharts.toolTip.SetToolTip(this.chkOptionsFitToDelta, resources.GetString(frmMain_it.DecodeString(1083112247, 7, 7)));
            // 
            // lblSnapshots
            // 
            resources.ApplyResources(this.pCharts.lblSnapshots, ResourceLookup.DecodeString('\u008B', 144711913, null, 4));
            this.pCharts.Table_other.SetColumnSpan(this.pCharts.lblSnapshots, 2);
            this.pCharts.lblSnapshots.Name = ResourceLookup.DecodeString('i', 144711912, null, 5);
            this.pCharts.toolTip.SetToolTip(this.pCharts.lblSnapshots, resources.GetString(frmStrategySettings.DecodeString(19, 2, 182111399, null)));
            // 
            // chkSnapshots
            // 
            this.pCharts.chkSnapshots.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.pCharts.chkSnapshots, OrderConfirmationPanel.DecodeString(1955391120, 0, 1L, 11));
            this.pCharts.chkSnapshots.Name = OrderConfirmationPanel.DecodeString(1955391124, 4, 2L, 5);
            this.pCharts.chkSnapshots.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pCharts.toolTip.SetToolTip(this.pCharts.chkSnapshots, resources.GetString(RibbonIcebergPortfolio.DecodeString(45597574, null, 3)));
            // 
            // lblCalculationDelay
            // 
            resources.ApplyResources(this.lblCalculationDelay, RibbonChart.DecodeString(1, 1596269360, 10));
            this.pCharts.Table_other.SetColumnSpan(this.lblCalculationDelay, 2);
            this.lblCalculationDelay.Name = RibbonChart.DecodeString(6, 1596269367, 8);
            // 
            // ComboBoxEx_StrikeShow
            // 
            this.pCharts.Table_other.SetColumnSpan(this.ComboBoxEx_StrikeShow, 2);
            this.ComboBoxEx_StrikeShow.DisplayMember = RibbonIcebergPortfolio.DecodeString(45597688, null, 1);
            resources.ApplyResources(this.ComboBoxEx_StrikeShow, frmUIPreview.DecodeString(1, null, 1354105124));
            this.ComboBoxEx_StrikeShow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboBoxEx_StrikeShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxEx_StrikeShow.FormattingEnabled = true;
            this.ComboBoxEx_StrikeShow.Name = frmUIPreview.DecodeString(8, null, 1354105133);
            this.ComboBoxEx_StrikeShow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, frmOptimizeParameter.DecodeString(5, null, 826341464, 9L));
            this.pCharts.Table_other.SetColumnSpan(this.label1, 2);
            this.label1.Name = frmOptimizeParameter.DecodeString(1, null, 826341468, 7L);
            this.pCharts.toolTip.SetToolTip(this.label1, resources.GetString(OrderConfirmationPanel.DecodeString(1955391113, 4, 12L, 27)));
            // 
            // chkAutoStop
            // 
            this.pCharts.chkAutoStop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.pCharts.chkAutoStop, RibbonIcebergPortfolio.DecodeString(45597584, null, 0));
            this.pCharts.chkAutoStop.Name = RibbonIcebergPortfolio.DecodeString(45597585, null, 1);
            this.pCharts.chkAutoStop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pCharts.toolTip.SetToolTip(this.pCharts.chkAutoStop, resources.GetString(FeedConnection.DecodeString(307719377, null, 6)));
            // 
            // lblOptionsMode
            // 
            resources.ApplyResources(this.lblOptionsMode, frmStrategySettings.DecodeString(13, 7, 182111409, null));
            this.pCharts.Table_other.SetColumnSpan(this.lblOptionsMode, 2);
            this.lblOptionsMode.Name = frmStrategySettings.DecodeString(5, 7, 182111409, null);
            // 
            // cboStrikeOrder
            // 
            this.pCharts.Table_other.SetColumnSpan(this.pCharts.cboStrikeOrder, 2);
            this.pCharts.cboStrikeOrder.DisplayMember = RibbonIcebergPortfolio.DecodeString(45597689, null, 0);
            resources.ApplyResources(this.pCharts.cboStrikeOrder, frmMain_it.DecodeString(1083112391, 13, 0));
            this.pCharts.cboStrikeOrder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.pCharts.cboStrikeOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pCharts.cboStrikeOrder.FormattingEnabled = true;
            this.pCharts.cboStrikeOrder.Name = frmMain_it.DecodeString(1083112386, 15, 5);
            this.pCharts.cboStrikeOrder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblAutoPaperTrading
            // 
            resources.ApplyResources(this.pCharts.lblAutoPaperTrading, ResourceLookup.DecodeString('\u0019', 144711920, null, 0));
            this.pCharts.Table_other.SetColumnSpan(this.pCharts.lblAutoPaperTrading, 2);
            this.pCharts.lblAutoPaperTrading.Name = ResourceLookup.DecodeString('\u008A', 144711922, null, 2);
            // 
            // chkAutoPaperTrading
            // 
            this.chkAutoPaperTrading.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkAutoPaperTrading, frmOptimizeParameter.DecodeString(2, null, 826341460, 7L));
            this.chkAutoPaperTrading.Name = frmOptimizeParameter.DecodeString(6, null, 826341456, 0L);
            this.chkAutoPaperTrading.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // IcebergSettingsPanel
            // 
            resources.ApplyResources(this, frmMain_it.DecodeString(1083112262, 14, 3));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Main_setpan_table);
            this.DoubleBuffered = true;
            this.Name = OrderConfirmationPanel.DecodeString(1955391104, 2, 0L, 5);
            this.Main_setpan_table.ResumeLayout(false);
            this.pCharts.paneGraph.ResumeLayout(false);
            this.pCharts.tlpGraph.ResumeLayout(false);
            this.pCharts.tlpGraph.PerformLayout();
            this.pCharts.group_showgraph.ResumeLayout(false);
            this.pCharts.table_graph_positions.ResumeLayout(false);
            this.pCharts.table_graph_positions.PerformLayout();
            this.paneOther.ResumeLayout(false);
            this.pCharts.Table_other.ResumeLayout(false);
            this.pCharts.Table_other.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Checkboxes events
        /// <summary>
        /// Only a tick prompts; unticking never opens the dialog.
        /// </summary>
        private void chkOptionsReplace_CheckedChanged(object sender, EventArgs e)
        {
            if (checkingTerms) return;

            if (chkOptionsReplace.Checked)
            {
                // BeginInvoke runs the dialog after this event handler returns, rather than from
                // inside the CheckedChanged event.
                BeginInvoke(new MethodInvoker(ConfirmRestoreHedging));
            }
        }

        private void chkRestorePlanning_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the flag kept in pCharts, set when the planning dialog is accepted.
            if (pCharts.planningTermsAccepted) return;

            if (pCharts.chkRestorePlanning.Checked)
            {
                BeginInvoke(new MethodInvoker(ConfirmRestorePlanning));
            }
        }

        private void ConfirmRestoreHedging()
        {
            // The file path is built under the application base directory. If the file is missing,
            // an empty string is passed to the dialog instead.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, frmOptimizeParameter.DecodeString(5, null, 826341462, 15L), RibbonIcebergPortfolio.DecodeString(45597548, null, 7));
            if (!File.Exists(file))
            {
                file = string.Empty;
            }

            // A result of 100 is taken as acceptance and leaves the box ticked. Any other result
            // unticks it, which raises CheckedChanged again, but with Checked false, so no new
            // dialog opens.
            if (beeUI.beeDialogs.ShowTaskDialog(FrmSettings.RestoreHedgingDialogTitle(), FrmSettings.RestoreHedgingDialogText(), new string[] { FrmSettings.RestoreHedgingDialogAccept(), FrmSettings.RestoreHedgingDialogDecline() }, (IWin32Window)null, string.Empty, file, false, frmMain_it.DecodeString(1083112261, 6, 8)) == 100)
            {
                checkingTerms = true;
                return;
            }

            chkOptionsReplace.Checked = false;
        }

        private void ConfirmRestorePlanning()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, frmOptimizeParameter.DecodeString(1, null, 826341458, 14L), RibbonIcebergPortfolio.DecodeString(45597551, null, 4));
            if (!File.Exists(file))
            {
                file = string.Empty;
            }

            // Same flow as the hedging dialog, except that acceptance is recorded in
            // pCharts.planningTermsAccepted.
            if (beeUI.beeDialogs.ShowTaskDialog(FrmSettings.RestorePlanningDialogTitle(), FrmSettings.RestorePlanningDialogText(), new string[] { FrmSettings.RestorePlanningDialogAccept(), FrmSettings.RestorePlanningDialogDecline() }, (IWin32Window)null, string.Empty, file, false, frmMain_it.DecodeString(1083112267, 1, 6)) == 100)
            {
                pCharts.planningTermsAccepted = true;
                return;
            }

            pCharts.chkRestorePlanning.Checked = false;
        }
        #endregion
        #endregion
    }
}
