/*
 * Shows and edits a set of stored options in one panel: the constructor fills three drop-down
 * lists, copies each stored value into its control (forcing out-of-range numbers back to a
 * default), and only then hooks the two restore check boxes. SaveSettings later writes each input
 * control back to beeSettings. Turning on either restore box asks for confirmation in a task
 * dialog posted with BeginInvoke; declining unchecks the box, while accepting sets a flag so the
 * question is not asked again. The private fields are the controls built and laid out by
 * InitializeComponent.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using beeUI;
using calneVo;

using brameDor.Resources.Forms;

namespace App.Ribbon
{
    internal sealed partial class IcebergSettingsPanel : UserControl
    {
        /// <summary>
        /// Set once the user accepts the planning dialog; nothing here resets it, so later
        /// re-checks of the box skip the prompt for the rest of this panel's life.
        /// </summary>
        private bool _restorePlanningConfirmed;
        /// <summary>
        /// Same rule as the planning flag, applied to the hedging box.
        /// </summary>
        private bool _restoreHedgingConfirmed;

        /// <summary>
        /// Owns the tool tip created in InitializeComponent and is disposed together with the
        /// panel.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private beeTableLayoutPanel tlayoutMain;
        private GroupPanel grpMessages;
        private beeTableLayoutPanel tlayoutMessagesExpanded;
        private Label lblMessages;
        private ComboBoxEx cmbMessagesLevel;
        private GroupPanel grpRestore;
        private beeTableLayoutPanel tlayoutRestore;
        private CheckBoxX chkRestorePlanning;
        private CheckBoxX chkRestoreHedging;
        private CheckBoxX chkRestoreWindow;
        private CheckBoxX chkOptionsStrategyLinkEnabled;
        private Label lblOptionsStrategyLink;
        private CheckBoxX chkSnapshotsEnabled;
        private Label lblSnapshotsEnabled;
        private CheckBoxX chkChainStop;
        private Label lblChainMode;
        private Label lblRestoreDescription;
        private Label lblRestoreHedging;
        private Label lblRestorePlanning;
        private GroupPanel grpStrategyDefaults;
        private beeTableLayoutPanel tlayoutStrategyDefaults;
        private Label lblRestoreWindow;
        private Label lblStrategyLink;
        private Label lblMode;
        private ComboBoxEx cmbMode;
        private ComboBoxEx cmbStrikeOrder;
        private Label lblAutoPaperTrading;
        private CheckBoxX chkAutoPaperTrading;
        private ToolTip toolTip;

        public IcebergSettingsPanel()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so these captions replace any text the designer
            // resources put on the three groups.
            grpMessages.Text = "Messages";
            grpMessages.AccessibleName = "Messages";
            grpRestore.Text = "Restore";
            grpRestore.AccessibleName = "Restore";
            grpStrategyDefaults.Text = "Strategy";
            grpStrategyDefaults.AccessibleName = "Strategy";

            // Messages level.
            //
            cmbMessagesLevel.Items.Clear();
            cmbMessagesLevel.Items.Add(Common.MessagesLevel1());
            cmbMessagesLevel.Items.Add(Common.MessagesLevel2());
            cmbMessagesLevel.SelectedIndex = 1;

            cmbStrikeOrder.Items.Clear();
            cmbStrikeOrder.Items.Add(Common.StrikeOrder1());
            cmbStrikeOrder.Items.Add(Common.StrikeOrder2());
            cmbStrikeOrder.SelectedIndex = 0;

            cmbMode.Items.Clear();
            ComboItem.AddComboItem(cmbMode, FrmSettings.ChainMode1(), 0);
            ComboItem.AddComboItem(cmbMode, FrmSettings.ChainMode2(), 1);
            ComboItem.AddComboItem(cmbMode, FrmSettings.ChainMode3(), 2);

            // The starting level comes from this call, not from the index set just above; a result
            // outside the list, for example 2 or -1 with two items, falls back to index 1.
            int n = WelcomeControl.ComputeWorkerCount(653, 719);
            if (n < 0 || n >= cmbMessagesLevel.Items.Count)
            {
                n = 1;
            }
            cmbMessagesLevel.SelectedIndex = n;

            // Strike order.
            //
            int iStrikeCenter = beeSettings.Iceberg.Chain.StrikeOrder;
            // A stored index that no longer fits the two entries, such as 3, is reset to the first
            // entry so that setting SelectedIndex does not throw.
            if (iStrikeCenter < 0 || iStrikeCenter >= cmbStrikeOrder.Items.Count)
            {
                iStrikeCenter = 0;
            }
            cmbStrikeOrder.SelectedIndex = iStrikeCenter;

            // Restore hedging.
            chkRestoreHedging.Checked = beeSettings.Iceberg.Strategy.RestoreHedging;
            chkRestorePlanning.Checked = beeSettings.Iceberg.Strategy.RestorePlanning;
            chkRestoreWindow.Checked = beeSettings.Iceberg.Strategy.ShowMessagesWindow;
            chkOptionsStrategyLinkEnabled.Checked = beeSettings.Chart.OptionsStrategyLinkEnabled;
            chkSnapshotsEnabled.Checked = beeSettings.Iceberg.Strategy.SnapshotsEnabled;
            chkChainStop.Checked = beeSettings.Iceberg.Chain.AutoStop;
            chkAutoPaperTrading.Checked = beeSettings.Iceberg.Strategy.AutoPaperTrading;

            // Chain mode.
            n = beeSettings.Iceberg.Chain.Mode;
            // Only 0, 1 and 2 match the values given to the three mode items above; any other
            // stored number selects value 0.
            if (n < 0 || n > 2)
            {
                n = 0;
            }
            ComboItem.SetComboItem(cmbMode, n);

            // Hooked only after the stored values are loaded, so setting Checked above does not
            // open the confirmation dialogs.
            chkRestoreHedging.CheckedChanged += new EventHandler(chkRestoreHedging_CheckedChanged);
            chkRestorePlanning.CheckedChanged += new EventHandler(chkRestorePlanning_CheckedChanged);
        }

        /// <summary>
        /// Call only after the constructor has filled the lists, since the selected indices read
        /// here refer to those items.
        /// </summary>
        public void SaveSettings()
        {
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SaveMessagesLevel(cmbMessagesLevel.SelectedIndex, 829, '\u0322');
            beeSettings.Iceberg.Strategy.RestoreHedging = chkRestoreHedging.Checked;
            beeSettings.Iceberg.Strategy.RestorePlanning = chkRestorePlanning.Checked;
            beeSettings.Iceberg.Strategy.ShowMessagesWindow = chkRestoreWindow.Checked;
            beeSettings.Chart.OptionsStrategyLinkEnabled = chkOptionsStrategyLinkEnabled.Checked;
            beeSettings.Iceberg.Strategy.SnapshotsEnabled = chkSnapshotsEnabled.Checked;
            beeSettings.Iceberg.Chain.Mode = ComboItem.GetComboValue(cmbMode, 0);
            beeSettings.Iceberg.Chain.AutoStop = chkChainStop.Checked;
            beeSettings.Iceberg.Chain.StrikeOrder = cmbStrikeOrder.SelectedIndex;
            beeSettings.Iceberg.Strategy.AutoPaperTrading = chkAutoPaperTrading.Checked;
        }

        /// <summary>
        /// Prompts only when the box goes from off to on and hedging has not been confirmed yet;
        /// unchecking never prompts.
        /// </summary>
        private void chkRestoreHedging_CheckedChanged(object sender, EventArgs e)
        {
            if (_restoreHedgingConfirmed)
            {
                return;
            }
            else if (!chkRestoreHedging.Checked)
            {
                return;
            }

            // Posting with BeginInvoke lets the check-state change finish before the modal dialog
            // opens and before RestoreHedging may reset Checked.
            BeginInvoke(new MethodInvoker(RestoreHedging));
        }

        /// <summary>
        /// Mirrors the hedging handler for the planning box.
        /// </summary>
        private void chkRestorePlanning_CheckedChanged(object sender, EventArgs e)
        {
            if (_restorePlanningConfirmed)
            {
                return;
            }
            else if (!chkRestorePlanning.Checked)
            {
                return;
            }

            BeginInvoke(new MethodInvoker(RestorePlanning));
        }

        private void RestoreHedging()
        {
            // Builds the help image path under the application folder; if the file is not there,
            // the path is cleared before it is passed to the dialog.
            string imagePath = GenericCaller.FormatText(AppDomain.CurrentDomain.BaseDirectory, "Help", "RestoreHedging.png", 'd', 47);
            if (!LanguageSelectorControl.PathExists(imagePath, 623, 635))
            {
                imagePath = string.Empty;
            }

            // Only a result of 100 confirms; any other result unchecks the box.
            if (beeDialogs.ShowTaskDialog(
                FrmSettings.RestoreHedgingCaption(),
                FrmSettings.RestoreHedgingInstructions(),
                new string[]
                {
                    FrmSettings.RestoreHedgingConfirm(),
                    FrmSettings.RestoreHedgingCancel()
                },
                null,
                string.Empty,
                imagePath,
                false,
                "RestoreHedging") == 100)
            {
                _restoreHedgingConfirmed = true;
                return;
            }

            // Unchecking raises CheckedChanged again, but the handler returns at its not-checked
            // test, so no second dialog opens.
            chkRestoreHedging.Checked = false;
        }

        /// <summary>
        /// Same flow as RestoreHedging, using the planning image, texts and dialog key.
        /// </summary>
        private void RestorePlanning()
        {
            string imagePath = GenericCaller.FormatText(AppDomain.CurrentDomain.BaseDirectory, "Help", "RestorePlanning.png", '\u028A', 705);
            if (!LanguageSelectorControl.PathExists(imagePath, 1023, 1003))
            {
                imagePath = string.Empty;
            }

            if (beeDialogs.ShowTaskDialog(
                FrmSettings.RestorePlanningCaption(),
                FrmSettings.RestorePlanningInstructions(),
                new string[]
                {
                    FrmSettings.RestorePlanningConfirm(),
                    FrmSettings.RestorePlanningCancel()
                },
                null,
                string.Empty,
                imagePath,
                false,
                "RestorePlanning") == 100)
            {
                _restorePlanningConfirmed = true;
                return;
            }

            chkRestorePlanning.Checked = false;
        }

        /// <summary>
        /// Disposes the components container, and with it the tool tip, only on explicit disposal,
        /// then lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Layout is suspended while the controls are created, placed into table cells and styled
        /// from resources, then resumed at the end. The strategy group is resourced under the key
        /// ctlStrategyIcebergDefaults and the panel itself under ctlSidebarStrategy, so those keys,
        /// not the field names, must match the resource entries.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IcebergSettingsPanel));
            this.tlayoutMain = new beeUI.beeTableLayoutPanel();
            this.grpMessages = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlayoutMessagesExpanded = new beeUI.beeTableLayoutPanel();
            this.lblMessages = new System.Windows.Forms.Label();
            this.cmbMessagesLevel = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.grpRestore = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlayoutRestore = new beeUI.beeTableLayoutPanel();
            this.lblRestoreDescription = new System.Windows.Forms.Label();
            this.lblRestoreHedging = new System.Windows.Forms.Label();
            this.lblRestorePlanning = new System.Windows.Forms.Label();
            this.chkRestoreHedging = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkRestorePlanning = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpStrategyDefaults = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlayoutStrategyDefaults = new beeUI.beeTableLayoutPanel();
            this.lblRestoreWindow = new System.Windows.Forms.Label();
            this.chkRestoreWindow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblStrategyLink = new System.Windows.Forms.Label();
            this.chkOptionsStrategyLinkEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblOptionsStrategyLink = new System.Windows.Forms.Label();
            this.chkSnapshotsEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblMode = new System.Windows.Forms.Label();
            this.cmbMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblSnapshotsEnabled = new System.Windows.Forms.Label();
            this.chkChainStop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblChainMode = new System.Windows.Forms.Label();
            this.cmbStrikeOrder = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblAutoPaperTrading = new System.Windows.Forms.Label();
            this.chkAutoPaperTrading = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tlayoutMain.SuspendLayout();
            this.grpMessages.SuspendLayout();
            this.tlayoutMessagesExpanded.SuspendLayout();
            this.grpRestore.SuspendLayout();
            this.tlayoutRestore.SuspendLayout();
            this.grpStrategyDefaults.SuspendLayout();
            this.tlayoutStrategyDefaults.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlayoutMain
            // 
            resources.ApplyResources(this.tlayoutMain, "tlayoutMain");
            this.tlayoutMain.Controls.Add(this.grpMessages, 1, 3);
            this.tlayoutMain.Controls.Add(this.grpRestore, 1, 1);
            this.tlayoutMain.Controls.Add(this.grpStrategyDefaults, 1, 5);
            this.tlayoutMain.Name = "tlayoutMain";
            // 
            // grpMessages
            // 
            this.grpMessages.AccessibleName = "grpMessages";
            this.grpMessages.CanvasColor = System.Drawing.Color.Empty;
            this.grpMessages.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpMessages.Controls.Add(this.tlayoutMessagesExpanded);
            this.grpMessages.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpMessages, "grpMessages");
            this.grpMessages.Name = "grpMessages";
            // 
            // 
            // 
            this.grpMessages.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMessages.Style.BackColorGradientAngle = 90;
            this.grpMessages.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMessages.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMessages.Style.BorderBottomWidth = 1;
            this.grpMessages.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMessages.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMessages.Style.BorderLeftWidth = 1;
            this.grpMessages.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMessages.Style.BorderRightWidth = 1;
            this.grpMessages.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMessages.Style.BorderTopWidth = 1;
            this.grpMessages.Style.CornerDiameter = 4;
            this.grpMessages.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpMessages.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpMessages.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMessages.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpMessages.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpMessages.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tlayoutMessagesExpanded
            // 
            this.tlayoutMessagesExpanded.AccessibleName = "tlayoutMessagesExpanded";
            resources.ApplyResources(this.tlayoutMessagesExpanded, "tlayoutMessagesExpanded");
            this.tlayoutMessagesExpanded.Controls.Add(this.lblMessages, 0, 1);
            this.tlayoutMessagesExpanded.Controls.Add(this.cmbMessagesLevel, 2, 1);
            this.tlayoutMessagesExpanded.Name = "tlayoutMessagesExpanded";
            // 
            // lblMessages
            // 
            resources.ApplyResources(this.lblMessages, "lblMessages");
            this.tlayoutMessagesExpanded.SetColumnSpan(this.lblMessages, 2);
            this.lblMessages.Name = "lblMessages";
            // 
            // cmbMessagesLevel
            // 
            this.tlayoutMessagesExpanded.SetColumnSpan(this.cmbMessagesLevel, 2);
            this.cmbMessagesLevel.DisplayMember = "Text";
            resources.ApplyResources(this.cmbMessagesLevel, "cmbMessagesLevel");
            this.cmbMessagesLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMessagesLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMessagesLevel.FormattingEnabled = true;
            this.cmbMessagesLevel.Name = "cmbMessagesLevel";
            this.cmbMessagesLevel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // grpRestore
            // 
            this.grpRestore.AccessibleName = "grpRestore";
            this.grpRestore.CanvasColor = System.Drawing.Color.Empty;
            this.grpRestore.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpRestore.Controls.Add(this.tlayoutRestore);
            this.grpRestore.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpRestore, "grpRestore");
            this.grpRestore.Name = "grpRestore";
            // 
            // 
            // 
            this.grpRestore.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpRestore.Style.BackColorGradientAngle = 90;
            this.grpRestore.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpRestore.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRestore.Style.BorderBottomWidth = 1;
            this.grpRestore.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpRestore.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRestore.Style.BorderLeftWidth = 1;
            this.grpRestore.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRestore.Style.BorderRightWidth = 1;
            this.grpRestore.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRestore.Style.BorderTopWidth = 1;
            this.grpRestore.Style.CornerDiameter = 4;
            this.grpRestore.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpRestore.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpRestore.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpRestore.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpRestore.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpRestore.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tlayoutRestore
            // 
            this.tlayoutRestore.AccessibleName = "tlayoutRestore";
            resources.ApplyResources(this.tlayoutRestore, "tlayoutRestore");
            this.tlayoutRestore.Controls.Add(this.lblRestoreDescription, 0, 1);
            this.tlayoutRestore.Controls.Add(this.lblRestoreHedging, 0, 2);
            this.tlayoutRestore.Controls.Add(this.lblRestorePlanning, 0, 3);
            this.tlayoutRestore.Controls.Add(this.chkRestoreHedging, 2, 2);
            this.tlayoutRestore.Controls.Add(this.chkRestorePlanning, 2, 3);
            this.tlayoutRestore.Name = "tlayoutRestore";
            // 
            // lblRestoreDescription
            // 
            resources.ApplyResources(this.lblRestoreDescription, "lblRestoreDescription");
            this.lblRestoreDescription.AccessibleName = "lblRestoreDescription";
            this.tlayoutRestore.SetColumnSpan(this.lblRestoreDescription, 4);
            this.lblRestoreDescription.Name = "lblRestoreDescription";
            // 
            // lblRestoreHedging
            // 
            resources.ApplyResources(this.lblRestoreHedging, "lblRestoreHedging");
            this.tlayoutRestore.SetColumnSpan(this.lblRestoreHedging, 2);
            this.lblRestoreHedging.Name = "lblRestoreHedging";
            // 
            // lblRestorePlanning
            // 
            resources.ApplyResources(this.lblRestorePlanning, "lblRestorePlanning");
            this.tlayoutRestore.SetColumnSpan(this.lblRestorePlanning, 2);
            this.lblRestorePlanning.Name = "lblRestorePlanning";
            // 
            // chkRestoreHedging
            // 
            // 
            // 
            // 
            this.chkRestoreHedging.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkRestoreHedging, "chkRestoreHedging");
            this.chkRestoreHedging.Name = "chkRestoreHedging";
            this.chkRestoreHedging.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkRestorePlanning
            // 
            // 
            // 
            // 
            this.chkRestorePlanning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkRestorePlanning, "chkRestorePlanning");
            this.chkRestorePlanning.Name = "chkRestorePlanning";
            this.chkRestorePlanning.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // grpStrategyDefaults
            // 
            this.grpStrategyDefaults.AccessibleName = "ctlStrategyIcebergDefaults";
            this.grpStrategyDefaults.CanvasColor = OrderConfirmationPanel.GetPanelColor(656, 757);
            this.grpStrategyDefaults.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpStrategyDefaults.Controls.Add(this.tlayoutStrategyDefaults);
            this.grpStrategyDefaults.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpStrategyDefaults, "ctlStrategyIcebergDefaults");
            this.grpStrategyDefaults.Name = "ctlStrategyIcebergDefaults";
            // 
            // 
            // 
            this.grpStrategyDefaults.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpStrategyDefaults.Style.BackColorGradientAngle = 90;
            this.grpStrategyDefaults.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpStrategyDefaults.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStrategyDefaults.Style.BorderBottomWidth = 1;
            this.grpStrategyDefaults.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpStrategyDefaults.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStrategyDefaults.Style.BorderLeftWidth = 1;
            this.grpStrategyDefaults.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStrategyDefaults.Style.BorderRightWidth = 1;
            this.grpStrategyDefaults.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStrategyDefaults.Style.BorderTopWidth = 1;
            this.grpStrategyDefaults.Style.CornerDiameter = 4;
            this.grpStrategyDefaults.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpStrategyDefaults.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpStrategyDefaults.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpStrategyDefaults.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpStrategyDefaults.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpStrategyDefaults.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tlayoutStrategyDefaults
            // 
            this.tlayoutStrategyDefaults.AccessibleName = "tlayoutStrategyDefaults";
            resources.ApplyResources(this.tlayoutStrategyDefaults, "tlayoutStrategyDefaults");
            this.tlayoutStrategyDefaults.Controls.Add(this.lblRestoreWindow, 0, 1);
            this.tlayoutStrategyDefaults.Controls.Add(this.chkRestoreWindow, 2, 1);
            this.tlayoutStrategyDefaults.Controls.Add(this.lblStrategyLink, 0, 2);
            this.tlayoutStrategyDefaults.Controls.Add(this.chkOptionsStrategyLinkEnabled, 2, 2);
            this.tlayoutStrategyDefaults.Controls.Add(this.lblOptionsStrategyLink, 0, 3);
            this.tlayoutStrategyDefaults.Controls.Add(this.chkSnapshotsEnabled, 2, 3);
            this.tlayoutStrategyDefaults.Controls.Add(this.lblMode, 0, 6);
            this.tlayoutStrategyDefaults.Controls.Add(this.cmbMode, 2, 6);
            this.tlayoutStrategyDefaults.Controls.Add(this.lblSnapshotsEnabled, 0, 4);
            this.tlayoutStrategyDefaults.Controls.Add(this.chkChainStop, 2, 4);
            this.tlayoutStrategyDefaults.Controls.Add(this.lblChainMode, 0, 7);
            this.tlayoutStrategyDefaults.Controls.Add(this.cmbStrikeOrder, 2, 7);
            this.tlayoutStrategyDefaults.Controls.Add(this.lblAutoPaperTrading, 0, 5);
            this.tlayoutStrategyDefaults.Controls.Add(this.chkAutoPaperTrading, 2, 5);
            this.tlayoutStrategyDefaults.Name = "tlayoutStrategyDefaults";
            // 
            // lblRestoreWindow
            // 
            resources.ApplyResources(this.lblRestoreWindow, "lblRestoreWindow");
            this.tlayoutStrategyDefaults.SetColumnSpan(this.lblRestoreWindow, 2);
            this.lblRestoreWindow.Name = "lblRestoreWindow";
            // 
            // chkRestoreWindow
            // 
            // 
            // 
            // 
            this.chkRestoreWindow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkRestoreWindow, "chkRestoreWindow");
            this.chkRestoreWindow.Name = "chkRestoreWindow";
            this.chkRestoreWindow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblStrategyLink
            // 
            resources.ApplyResources(this.lblStrategyLink, "lblStrategyLink");
            this.tlayoutStrategyDefaults.SetColumnSpan(this.lblStrategyLink, 2);
            this.lblStrategyLink.Name = "lblStrategyLink";
            this.toolTip.SetToolTip(this.lblStrategyLink, resources.GetString("lblStrategyLink.ToolTip"));
            // 
            // chkOptionsStrategyLinkEnabled
            // 
            // 
            // 
            // 
            this.chkOptionsStrategyLinkEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkOptionsStrategyLinkEnabled, "chkOptionsStrategyLinkEnabled");
            this.chkOptionsStrategyLinkEnabled.Name = "chkOptionsStrategyLinkEnabled";
            this.chkOptionsStrategyLinkEnabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.chkOptionsStrategyLinkEnabled, resources.GetString("chkOptionsStrategyLinkEnabled.ToolTip"));
            // 
            // lblOptionsStrategyLink
            // 
            resources.ApplyResources(this.lblOptionsStrategyLink, "lblOptionsStrategyLink");
            this.tlayoutStrategyDefaults.SetColumnSpan(this.lblOptionsStrategyLink, 2);
            this.lblOptionsStrategyLink.Name = "lblOptionsStrategyLink";
            this.toolTip.SetToolTip(this.lblOptionsStrategyLink, resources.GetString("lblOptionsStrategyLink.ToolTip"));
            // 
            // chkSnapshotsEnabled
            // 
            // 
            // 
            // 
            this.chkSnapshotsEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkSnapshotsEnabled, "chkSnapshotsEnabled");
            this.chkSnapshotsEnabled.Name = "chkSnapshotsEnabled";
            this.chkSnapshotsEnabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.chkSnapshotsEnabled, resources.GetString("chkSnapshotsEnabled.ToolTip"));
            // 
            // lblMode
            // 
            resources.ApplyResources(this.lblMode, "lblMode");
            this.tlayoutStrategyDefaults.SetColumnSpan(this.lblMode, 2);
            this.lblMode.Name = "lblMode";
            // 
            // cmbMode
            // 
            this.tlayoutStrategyDefaults.SetColumnSpan(this.cmbMode, 2);
            this.cmbMode.DisplayMember = "Text";
            resources.ApplyResources(this.cmbMode, "cmbMode");
            this.cmbMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblSnapshotsEnabled
            // 
            resources.ApplyResources(this.lblSnapshotsEnabled, "lblSnapshotsEnabled");
            this.tlayoutStrategyDefaults.SetColumnSpan(this.lblSnapshotsEnabled, 2);
            this.lblSnapshotsEnabled.Name = "lblSnapshotsEnabled";
            this.toolTip.SetToolTip(this.lblSnapshotsEnabled, resources.GetString("lblSnapshotsEnabled.ToolTip"));
            // 
            // chkChainStop
            // 
            // 
            // 
            // 
            this.chkChainStop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkChainStop, "chkChainStop");
            this.chkChainStop.Name = "chkChainStop";
            this.chkChainStop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.chkChainStop, resources.GetString("chkChainStop.ToolTip"));
            // 
            // lblChainMode
            // 
            resources.ApplyResources(this.lblChainMode, "lblChainMode");
            this.tlayoutStrategyDefaults.SetColumnSpan(this.lblChainMode, 2);
            this.lblChainMode.Name = "lblChainMode";
            // 
            // cmbStrikeOrder
            // 
            this.tlayoutStrategyDefaults.SetColumnSpan(this.cmbStrikeOrder, 2);
            this.cmbStrikeOrder.DisplayMember = "Text";
            resources.ApplyResources(this.cmbStrikeOrder, "cmbStrikeOrder");
            this.cmbStrikeOrder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStrikeOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStrikeOrder.FormattingEnabled = true;
            this.cmbStrikeOrder.Name = "cmbStrikeOrder";
            this.cmbStrikeOrder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblAutoPaperTrading
            // 
            resources.ApplyResources(this.lblAutoPaperTrading, "lblAutoPaperTrading");
            this.tlayoutStrategyDefaults.SetColumnSpan(this.lblAutoPaperTrading, 2);
            this.lblAutoPaperTrading.Name = "lblAutoPaperTrading";
            // 
            // chkAutoPaperTrading
            // 
            // 
            // 
            // 
            this.chkAutoPaperTrading.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkAutoPaperTrading, "chkAutoPaperTrading");
            this.chkAutoPaperTrading.Name = "chkAutoPaperTrading";
            this.chkAutoPaperTrading.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlSidebarStrategy
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlayoutMain);
            this.DoubleBuffered = true;
            this.Name = "ctlSidebarStrategy";
            this.tlayoutMain.ResumeLayout(false);
            this.grpMessages.ResumeLayout(false);
            this.tlayoutMessagesExpanded.ResumeLayout(false);
            this.tlayoutMessagesExpanded.PerformLayout();
            this.grpRestore.ResumeLayout(false);
            this.tlayoutRestore.ResumeLayout(false);
            this.tlayoutRestore.PerformLayout();
            this.grpStrategyDefaults.ResumeLayout(false);
            this.tlayoutStrategyDefaults.ResumeLayout(false);
            this.tlayoutStrategyDefaults.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
