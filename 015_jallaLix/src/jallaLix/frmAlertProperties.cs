/*
 * A dialog that lets the user pick an alert script by name, edit that script's parameters in a
 * two-column name/value grid, and submit them as an Alert. The combo box is filled from
 * EditorFileList.alerts. Each selection change rebuilds the grid from the chosen script's Params.
 * Submit builds an Alert through EditorUtils.GenerateAlert, validates its script text, copies the
 * grid rows into its identification, stores it in result and raises OnSubmit with the
 * constructor's source object. Every form joins the static instances list when built and leaves it
 * on closing, so ReloadAll can refresh the combo of each open dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using PrinoTec.EasyScript;
using beeScripts;

namespace jallaLix
{
    public class frmAlertProperties : MetroForm
    {
        /// <summary>
        /// Shared by all open dialogs: the constructor's last step adds the form, and FormClosing
        /// removes it.
        /// </summary>
        public static List<frmAlertProperties> instances = new List<frmAlertProperties>();

        /// <summary>
        /// Passed on unchanged as the second argument of OnSubmit.
        /// </summary>
        private object source = null;

        public delegate void OnSubmitDelegate(object sender, object source);
        public event OnSubmitDelegate OnSubmit;
        public static event EventHandler OnShowEasyScriptEditor;

        /// <summary>
        /// Set only by a successful submit, so it stays null after a cancel, an empty selection or
        /// a failed validation.
        /// </summary>
        public PrinoTec.EasyScript.Alert result = null;
        /// <summary>
        /// Holds the managed thread id of the thread that ran the constructor; ReloadAlerts
        /// compares against it to decide whether to marshal.
        /// </summary>
        private int AlertComboBehaviourCode = 0;

        private IContainer components = null;
        private System.Windows.Forms.Label lblAlert;
        private ButtonX btnCancel;
        private ButtonX btnNewAlert;
        private beeUI.beeTableLayoutPanel tlpMain;
        public CheckBoxX chkShowParameters;
        private PanelEx panelMain;
        private beeUI.beeSuperGrid gridMain;
        private GridColumn colOptionName;
        private GridColumn colOptionValue;
        private ComboBoxEx comboAlerts;
        private System.Windows.Forms.Label lblParameters;
        private ButtonX btnSubmit;
        private ButtonX btnEditAlert;

        public frmAlertProperties(object source, bool withShowParameters = false)
        {
            InitializeComponent();

            string icon = Application.StartupPath + "\\" + "beeEasyScript.ico";
            if (System.IO.File.Exists(icon))
                Icon = new Icon(icon);

            // Forces the window handle to exist now, because Invoke in ReloadAlerts needs a handle
            // even before the form is shown.
            CreateControl();

            if (!this.Disposing)
                this.CreateHandle();

            var handler = this.Handle;
            AlertComboBehaviourCode = Thread.CurrentThread.ManagedThreadId;

            gridMain.Font = Font;

            gridMain.PrimaryGrid.ColumnHeader.RowHeight = 22;
            gridMain.PrimaryGrid.AllowRowResize = true;

            // Overrides the designer's ReadOnly = true so value cells can be edited; the name
            // column stays locked by its own column settings.
            gridMain.PrimaryGrid.ReadOnly = false;
            gridMain.PrimaryGrid.ShowRowHeaders = false;
            gridMain.PrimaryGrid.ShowRowDirtyMarker = false;
            gridMain.PrimaryGrid.MultiSelect = false;
            gridMain.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;

            this.source = source;
            chkShowParameters.Visible = withShowParameters;
            // Row 3 holds chkShowParameters, so zeroing its height removes the checkbox's space
            // from the layout.
            if (!withShowParameters)
                tlpMain.RowStyles[3].Height = 0;

            // Selecting the first item here raises SelectedIndexChanged, which fills the grid
            // before the dialog is shown.
            ReloadAlerts();

            instances.Add(this);
        }

        /// <summary>
        /// Rebuilds the combo in sorted order and keeps the previous selection if that name still
        /// exists, otherwise falls back to the first item. Example: "B" selected, keys {C, B, A}
        /// gives items A, B, C and reselects index 1. If there are no keys, nothing is selected.
        /// </summary>
        private void ReloadAlerts()
        {
            if (this.IsDisposed || this.Disposing)
                return;

            // Called from another thread, the method re-runs itself synchronously on the form's
            // thread and returns.
            if (Thread.CurrentThread.ManagedThreadId != AlertComboBehaviourCode)
            {
                this.Invoke(new MethodInvoker(ReloadAlerts));
                return;
            }

            // Captured before Items.Clear, which drops the current selection.
            string key = null;
            int indexSelect = -1;

            if (comboAlerts.SelectedItem != null)
                key = comboAlerts.SelectedItem as string;

            comboAlerts.BeginUpdate();
            comboAlerts.Items.Clear();

            foreach (string a in EditorFileList.alerts.Keys.OrderBy((k) => { return k; }))
            {
                comboAlerts.Items.Add(a);
            }

            comboAlerts.EndUpdate();

            if (!string.IsNullOrEmpty(key))
                indexSelect = comboAlerts.Items.IndexOf(key);

            if (indexSelect >= 0)
                comboAlerts.SelectedIndex = indexSelect;
            else if (comboAlerts.Items.Count > 0)
                comboAlerts.SelectedIndex = 0;
        }

        /// <summary>
        /// Refreshes every open dialog; each call marshals to its own form's thread if needed.
        /// </summary>
        public static void ReloadAll()
        {
            foreach (frmAlertProperties frm in instances)
                frm.ReloadAlerts();
        }

        /// <summary>
        /// Selects the alert's script in the combo, then writes its stored values into grid rows
        /// whose name matches. If the index changes, the selection handler first rebuilds the grid
        /// with default values. Stored parameters with no matching row are dropped. If the script
        /// name is not listed, the current selection and grid stay as they are.
        /// </summary>
        public void Edit(Alert a, bool showParameters = true)
        {
            if (a == null)
                return;

            int com = comboAlerts.Items.IndexOf(a.identification.ScriptName);
            if (com >= 0)
                comboAlerts.SelectedIndex = com;

            gridMain.PrimaryGrid.BeginDataUpdate();
            foreach (KeyValuePair<string, string>param in a.identification.Parameters)
            {
                foreach (GridRow row in gridMain.PrimaryGrid.Rows)
                {
                    if (row == null)
                        continue;

                    if ((row.Cells[colOptionName].Value as string) != param.Key)
                        continue;

                    row.Cells[colOptionValue].Value = param.Value;
                    // Only the first row with a matching name receives the value.
                    break;
                }
            }
            gridMain.PrimaryGrid.EndDataUpdate();

            chkShowParameters.Checked = showParameters;
        }

        /// <summary>
        /// Wired to comboAlerts.SelectedIndexChanged. It replaces all grid rows with one row per
        /// Param of the selected script, holding its name and default value.
        /// </summary>
        private void ShowHelpButton_Click(object sender, EventArgs e)
        {
            string generatorName = null;
            ScriptBase gen;

            if (comboAlerts.SelectedItem == null)
                return;

            generatorName = comboAlerts.SelectedItem.ToString();

            gen = EditorFileList.GetAlert(generatorName);
            if (gen == null)
                return;

            gridMain.PrimaryGrid.BeginDataUpdate();
            gridMain.PrimaryGrid.Rows.Clear();
            foreach (Param par in (gen as AlertScript).Params)
            {
                var newRow = new GridRow();
                // One cell is created per column so the indexing by colOptionName and
                // colOptionValue below finds a cell.
                foreach (GridColumn col in gridMain.PrimaryGrid.Columns)
                {
                    newRow.Cells.Add(new GridCell());
                }

                gridMain.PrimaryGrid.Rows.Add(newRow);

                (newRow as GridRow).Cells[colOptionName].Value = par.Name;
                (newRow as GridRow).Cells[colOptionValue].Value = par.Value;
            }
            gridMain.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// With no selection the dialog ends as Cancel. A null alert from GenerateAlert or a
        /// validation error leaves the dialog open with result unset.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            string name = string.Empty;
            string res = null;
            Alert a = null;

            if (comboAlerts.SelectedItem == null)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            name = comboAlerts.SelectedItem.ToString();
            a = EditorUtils.GenerateAlert(name, gridMain);

            if (a == null)
                return;

            if (!string.IsNullOrEmpty(a.AlertScript))
            {
                res = new Validator().Validate(a.AlertScript, beeUserFunctionManager.UserFunctionManager.Instance);

                if (!string.IsNullOrEmpty(res))
                {
                    beeUI.beeDialogs.ShowTaskError(brameDor.ScriptedIndicator.InvalidParameter, brameDor.ScriptedIndicator.InvalidParameterMessage + res, true, null);
                    return;
                }
            }

            a.identification.ScriptName = name;
            // Cleared first so only the rows now in the grid end up as parameters.
            a.identification.Parameters.Clear();
            foreach (GridRow row in gridMain.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                if (row.Cells.Count < 2)
                    continue;

                // Rows with an empty name or value are skipped; positions 0 and 1 are the name and
                // value columns in the designer's column order.
                if (row.Cells[0].Value == null)
                    continue;

                if (row.Cells[1].Value == null)
                    continue;

                string key = row.Cells[0].Value.ToString();
                string value = row.Cells[1].Value.ToString();
                a.identification.Parameters.Add(key, value);
            }

            result = a;
            // Set before OnSubmit so subscribers already see result. For a modal dialog this
            // closes it after the handler returns.
            DialogResult = DialogResult.OK;

            if (OnSubmit == null)
                return;

            OnSubmit(this, source);
        }

        /// <summary>
        /// Lowers TopMost so the editor window can come in front. With nothing selected it behaves
        /// like the New Alert button; otherwise it opens the selected alert for editing.
        /// </summary>
        private void btnEditAlert_Click(object sender, EventArgs e)
        {
            TopMost = false;

            if (comboAlerts.SelectedItem == null)
            {
                if (OnShowEasyScriptEditor != null)
                {
                    OnShowEasyScriptEditor(this, EventArgs.Empty);
                }

                frmEditor.Instance.BtnNewAlert_Click(null, null);
                return;
            }

            EditorFileList.EditAlert(comboAlerts.SelectedItem.ToString());
        }

        private void frmNestedParameters2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps ReloadAll from reaching a closed form.
            instances.Remove(this);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnNewAlert_Click(object sender, EventArgs e)
        {
            if (OnShowEasyScriptEditor != null)
                OnShowEasyScriptEditor(this, EventArgs.Empty);

            frmEditor.Instance.BtnNewAlert_Click(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a five-row, four-column table. The grid sits in the single percent-sized row 2
        /// and takes the leftover height, and Submit and Cancel share the bottom row.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAlertProperties));
            this.comboAlerts = new ComboBoxEx();
            this.lblAlert = new System.Windows.Forms.Label();
            this.lblParameters = new System.Windows.Forms.Label();
            this.btnSubmit = new ButtonX();
            this.btnCancel = new ButtonX();
            this.btnEditAlert = new ButtonX();
            this.btnNewAlert = new ButtonX();
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            this.chkShowParameters = new CheckBoxX();
            this.gridMain = new beeUI.beeSuperGrid();
            this.colOptionName = new GridColumn();
            this.colOptionValue = new GridColumn();
            this.panelMain = new PanelEx();
            this.tlpMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboAlerts
            // 
            this.tlpMain.SetColumnSpan(this.comboAlerts, 3);
            resources.ApplyResources(this.comboAlerts, "comboAlerts");
            this.comboAlerts.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboAlerts.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboAlerts.FormattingEnabled = true;
            this.comboAlerts.Name = "comboAlerts";
            this.comboAlerts.Style = eDotNetBarStyle.StyleManagerControlled;
            this.comboAlerts.SelectedIndexChanged += new EventHandler(this.ShowHelpButton_Click);
            // 
            // lblAlert
            // 
            resources.ApplyResources(this.lblAlert, "lblAlert");
            this.lblAlert.Name = "lblAlert";
            // 
            // lblParameters
            // 
            resources.ApplyResources(this.lblParameters, "lblParameters");
            this.lblParameters.Name = "lblParameters";
            // 
            // btnSubmit
            // 
            this.btnSubmit.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnSubmit.Click += new EventHandler(this.BtnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnEditAlert
            // 
            this.btnEditAlert.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEditAlert, "btnEditAlert");
            this.btnEditAlert.Name = "btnEditAlert";
            this.btnEditAlert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnEditAlert.Click += new EventHandler(this.btnEditAlert_Click);
            // 
            // btnNewAlert
            // 
            this.btnNewAlert.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnNewAlert, "btnNewAlert");
            this.btnNewAlert.Name = "btnNewAlert";
            this.btnNewAlert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnNewAlert.Click += new EventHandler(this.btnNewAlert_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = Color.Transparent;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.chkShowParameters, 1, 3);
            this.tlpMain.Controls.Add(this.lblParameters, 0, 2);
            this.tlpMain.Controls.Add(this.lblAlert, 0, 0);
            this.tlpMain.Controls.Add(this.comboAlerts, 1, 0);
            this.tlpMain.Controls.Add(this.btnSubmit, 2, 4);
            this.tlpMain.Controls.Add(this.btnCancel, 3, 4);
            this.tlpMain.Controls.Add(this.btnEditAlert, 2, 1);
            this.tlpMain.Controls.Add(this.btnNewAlert, 3, 1);
            this.tlpMain.Controls.Add(this.gridMain, 1, 2);
            this.tlpMain.Name = "tlpMain";
            // the table's row and column styles (their resx layout settings are not in the source; Mono cannot apply them from a resx)
            foreach (SizeType sizeType in new[] { SizeType.AutoSize, SizeType.AutoSize, SizeType.Percent, SizeType.AutoSize, SizeType.AutoSize }) this.tlpMain.RowStyles.Add(new RowStyle(sizeType, 100F));
            foreach (SizeType sizeType in new[] { SizeType.AutoSize, SizeType.Percent, SizeType.AutoSize, SizeType.AutoSize }) this.tlpMain.ColumnStyles.Add(new ColumnStyle(sizeType, 100F));
            // 
            // chkShowParameters
            // 
            resources.ApplyResources(this.chkShowParameters, "chkShowParameters");
            this.chkShowParameters.BackgroundStyle.CornerType = eCornerType.Square;
            this.tlpMain.SetColumnSpan(this.chkShowParameters, 2);
            this.chkShowParameters.Name = "chkShowParameters";
            // 
            // gridMain
            // 
            this.tlpMain.SetColumnSpan(this.gridMain, 3);
            resources.ApplyResources(this.gridMain, "gridMain");
            this.gridMain.Name = "gridMain";
            this.gridMain.PrimaryGrid.AllowRowResize = false;
            this.gridMain.PrimaryGrid.AllowRowHeaderResize = true;
            this.gridMain.PrimaryGrid.AllowRowResize = true;
            this.gridMain.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.gridMain.PrimaryGrid.ColumnHeader.RowHeight = 22;
            this.gridMain.PrimaryGrid.Columns.Add(this.colOptionName);
            this.gridMain.PrimaryGrid.Columns.Add(this.colOptionValue);
            this.gridMain.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            this.gridMain.PrimaryGrid.FilterLevel = FilterLevel.None;
            this.gridMain.PrimaryGrid.MultiSelect = false;
            this.gridMain.PrimaryGrid.ReadOnly = true;
            this.gridMain.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.gridMain.PrimaryGrid.RowHeaderWidth = 40;
            this.gridMain.PrimaryGrid.ShowCheckBox = false;
            this.gridMain.PrimaryGrid.ShowDropShadow = false;
            this.gridMain.PrimaryGrid.ShowRowGridIndex = true;
            this.gridMain.PrimaryGrid.ShowTreeButton = false;
            // 
            // colOptionName
            // 
            this.colOptionName.AllowEdit = false;
            this.colOptionName.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.colOptionName.ColumnSortMode = ColumnSortMode.None;
            resources.ApplyResources(this.colOptionName, "colOptionName");
            this.colOptionName.Name = "colOptionName";
            this.colOptionName.ReadOnly = true;
            this.colOptionName.SortIndicator = SortIndicator.None;
            // 
            // colOptionValue
            // 
            this.colOptionValue.AutoSizeMode = ColumnAutoSizeMode.AllCells;
            this.colOptionValue.ColumnSortMode = ColumnSortMode.None;
            resources.ApplyResources(this.colOptionValue, "colOptionValue");
            this.colOptionValue.Name = "colOptionValue";
            this.colOptionValue.SortIndicator = SortIndicator.None;
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = SystemColors.Control;
            this.panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.tlpMain);
            this.panelMain.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            this.panelMain.Style.Alignment = StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            // 
            // frmAlertProperties
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlertProperties";
            this.FormClosing += new FormClosingEventHandler(this.frmNestedParameters2_FormClosing);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
