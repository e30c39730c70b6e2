/*
 * Edits a single ExecWorkflowFlatSingle executor. Display copies its security, abbreviation and
 * repeat count into the controls, and Save writes the control values back. A repeat count of
 * int.MaxValue is shown as the realtime checkbox. Choosing the "[New item]" entry lets the user
 * add a future or an option. The combo is then disabled until a run-once action on the strategy
 * sends WM_ASYNCEVENT back to this window, where WndProc re-enables the combo and rebuilds its
 * list. Change handlers set m_changed, and Display clears it after loading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using beeUI;
using ComboItem = beeUI.ComboItem;
using IxroLio.Workflow.Executors;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Options;
using zalneBex;

namespace IxroLio.Workflow.Edit.Frames
{
	public partial class ctlExecWorkflowFlatSingle : ctlWorkflowItemBaseEditor
	{
		/// <summary>
		/// Private window message that is handled only in WndProc; run-once actions send it to
		/// signal that a security add has finished.
		/// </summary>
		private const int WM_ASYNCEVENT = 0x0401;

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		public ctlExecWorkflowFlatSingle()
			: base()
		{
			InitializeComponent();
            
			this.DoubleBuffered = true;

			// The handle is forced into existence here so that m_handle wraps a real window before
			// any run-once action calls SendMessage.
			if (!this.IsHandleCreated)
				CreateHandle();
			
			m_handle = new HandleRef(this, this.Handle);

			if (StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127)
				lblPositionCaption.ForeColor = System.Drawing.Color.Navy; // Otherwise labels are indistinguishable from groupbox background.

			// This adds a second ValueChanged handler next to the designer-wired one that marks
			// the editor dirty; this one selects the whole value.
			nudLimitVol.ValueChangedTrigger = eTriggerType.Mouse;
			nudLimitVol.ValueChanged += new EventHandler(nudLimitVol_ValueChangedSelectAll);
		}

		/// <summary>
		/// Same setup as the parameterless constructor, except that the base receives the executor
		/// to edit.
		/// </summary>
		public ctlExecWorkflowFlatSingle(WorkflowExecutor executor) : base(executor)
		{
			InitializeComponent();
            
			this.DoubleBuffered = true;

			if (!this.IsHandleCreated)
				CreateHandle();
			
			m_handle = new HandleRef(this, this.Handle);

			if (StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127)
				lblPositionCaption.ForeColor = System.Drawing.Color.Navy; // Otherwise labels are indistinguishable from groupbox background.

			nudLimitVol.ValueChangedTrigger = eTriggerType.Mouse;
			nudLimitVol.ValueChanged += new EventHandler(nudLimitVol_ValueChangedSelectAll);
		}

		protected override void WndProc(ref Message m)
		{
			// The list is rebuilt here so that a newly added security appears. The combo is
			// enabled first, so the reselection raises SelectedIndexChanged and marks the editor
			// changed; all other messages go to the base.
			if (m.Msg == WM_ASYNCEVENT)
			{
				cbSecurity.Enabled = true;
				DisplaySecurity();
			}
			else
				base.WndProc(ref m);
		}

		protected override void Display()
		{
			IxroLio.Workflow.Executors.ExecWorkflowFlatSingle item = m_executor as IxroLio.Workflow.Executors.ExecWorkflowFlatSingle;

			if (item == null)
				return;

			if (item.Strategy == null)
				return;

            if (item.Strategy.Securities == null) return;

            DisplaySecurity();

            txtSymbol.Text = item.Abbreviation;
            

			// The realtime checkbox maps to int.MaxValue. Any other count is clamped to at least 1
			// to match the spinner minimum: 0 shows as 1, and 5 shows as 5.
			if (item.RepeatCount != int.MaxValue)
			{
				chkRealtime.Checked = false;
				nudLimitVol.Enabled = !m_readOnly;
				nudLimitVol.Value = item.RepeatCount < 1 ? 1 : item.RepeatCount;
			}
            else
            {
                chkRealtime.Checked = true;
                nudLimitVol.Enabled = false;
                nudLimitVol.Value = nudLimitVol.MinValue;
            }

			// Setting the control values above fires handlers that set m_changed, so it is cleared
			// last and a freshly loaded editor does not count as modified.
			m_changed = false;
		}

		protected void DisplaySecurity()
		{
			IxroLio.Workflow.Executors.ExecWorkflowFlatSingle item = m_executor as IxroLio.Workflow.Executors.ExecWorkflowFlatSingle;

			if (item == null)
				return;

			if (item.Strategy == null)
				return;

            if (item.Strategy.Securities == null) return;

            // The current security is matched to list entries by ID, not by reference.
            Security security = item.Strategy.FindSecurity(item.SecurityID);
            ComboItem currentdata = null;
            cbSecurity.Items.Clear();

            foreach(Security sec in item.Strategy.Securities)
            {
                if (sec == null) continue;
                var text = sec.Name;
                if (sec is Option option)
                    text = option.Name;
                var val = new ComboItem(text, sec);
                cbSecurity.Items.Add(val);

                if (security != null && security.ID == sec.ID)
                    currentdata = val;
            }

            // This string entry always goes last, after the securities. The selection handler
            // recognises it by its text.
            cbSecurity.Items.Add("[New item]");

            if (currentdata != null)
                cbSecurity.SelectedItem = currentdata;

            m_displayCompleted = true;
		}

		public override void Save(WorkflowExecutor exec = null)
		{
			IxroLio.Workflow.Executors.ExecWorkflowFlatSingle item;

            // An explicit exec is written instead of the bound executor. If neither one is an
            // ExecWorkflowFlatSingle, nothing is saved.
            if (exec == null)
                item = m_executor as IxroLio.Workflow.Executors.ExecWorkflowFlatSingle;
            else
                item = exec as IxroLio.Workflow.Executors.ExecWorkflowFlatSingle;


            if (item == null)
				return;

            Security security = null;
            ComboItem cbItem = cbSecurity.SelectedItem as ComboItem;
            if (cbItem != null)
            {
                security = cbItem.Value as Security;
            }

            // If nothing is selected, or the "[New item]" string is selected, SecurityID is stored
            // as Guid.Empty.
            item.SecurityID = security != null ? security.ID : Guid.Empty;

			item.Abbreviation = txtSymbol.Text;


			// Mirrors Display: a checked realtime box is stored as int.MaxValue, and otherwise the
			// spinner value is stored.
			if (chkRealtime.Checked == true)
			{
				item.RepeatCount = int.MaxValue;

			}
			else
				item.RepeatCount = (int)nudLimitVol.Value;
		}

		protected override void SetReadOnly(bool value)
		{
			base.SetReadOnly(value);

			this.cbSecurity.Enabled = !value;
			this.txtSymbol.Enabled = !value;
			this.chkRealtime.Enabled = !value;
			// The spinner stays disabled while realtime is checked, even when the editor is
			// writable.
			this.nudLimitVol.Enabled = !value && !chkRealtime.Checked;
		}

		#region "Internals"

		void cbSecurity_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboItem item = cbSecurity.SelectedItem as ComboItem;
			Security security = item != null ? (Security)item.Value : null;

			if (security == null)
			{
                // Only the sentinel string reaches this dialog; a ComboItem holding a security
                // skips it.
                if (cbSecurity.SelectedItem is String && (cbSecurity.SelectedItem as String) == "[New item]")
                {
                    DialogResult result = (DialogResult)beeDialogs.ShowTaskDialog(Strings.CommandConfirmation, Strings.ConfirmSecurityAction,
                        new string[] { Strings.AddFutureAction, Strings.AddOptionAction });

                    // The two extra buttons of MessageBoxEx return 100 and 101 in button order, so
                    // 100 pairs with the future action and 101 with the option action as listed in
                    // the button array.
                    if (result == (DialogResult)100 && AddFuture())
                    {
                        // Disabled until the run-once action fires. If the dialog is dismissed or
                        // the add returns false, the combo stays enabled and the code below still
                        // marks the editor changed.
                        cbSecurity.Enabled = false;
                        m_executor.Strategy.AddRunOnceAction(() => {
                            // SendMessage runs WndProc on the thread that owns the window,
                            // whichever thread invokes the action.
                            SendMessage(m_handle, WM_ASYNCEVENT, IntPtr.Zero, IntPtr.Zero);
                        });
                    }

                    if (result == (DialogResult)101 && AddOption())
                    {
                        cbSecurity.Enabled = false;
                        m_executor.Strategy.AddRunOnceAction(() =>
                        {
                            SendMessage(m_handle, WM_ASYNCEVENT, IntPtr.Zero, IntPtr.Zero);
                        });
                    }
                }
			}

            // While an add is pending, the dirty flag is left untouched; WndProc's reselection
            // sets it later.
            if (!cbSecurity.Enabled)
                return; // No need of further processing until action has been completed.

			m_changed = true;
		}

		void chkRealtime_CheckedChanged(object sender, EventArgs e)
		{
			if (chkRealtime.Checked == true)
			{
				nudLimitVol.Enabled = false;
			}
            else
			{
				// Unticking realtime re-enables the spinner only when the editor is not read-only.
				nudLimitVol.Enabled = !m_readOnly;
			}

			m_changed = true;
		}

		private void txtAbbreviation_TextChanged(object sender, EventArgs e)
		{
			m_changed = true;
		}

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

	    #endregion

		#region Controls creator
		/// <summary>
		/// Designer layout. The symbol box is limited to 4 characters, and the spinner's minimum
		/// and starting value are both 1.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlExecWorkflowFlatSingle));
			this.tableLayoutPanel1 = new beeTableLayoutPanel();
			this.lblPositionCaption = new System.Windows.Forms.Label();
			this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.tableLayoutPanel2 = new beeTableLayoutPanel();
			this.chkRealtime = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbSecurity = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.nudLimitVol = new DevComponents.Editors.IntegerInput();
			this.panelEx2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.txtSymbol = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupPanel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudLimitVol)).BeginInit();
			this.panelEx2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblPositionCaption, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.groupPanel3, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.panelEx2, 1, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// lblPositionCaption
			// 
			resources.ApplyResources(this.lblPositionCaption, "lblPositionCaption");
			this.lblPositionCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lblPositionCaption.Name = "lblPositionCaption";
			// 
			// groupPanel3
			// 
			resources.ApplyResources(this.groupPanel3, "groupPanel3");
			this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel3.Controls.Add(this.tableLayoutPanel2);
			this.groupPanel3.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanel3.Name = "groupPanel3";
			this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel3.Style.BackColorGradientAngle = 90;
			this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderBottomWidth = 1;
			this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderLeftWidth = 1;
			this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderRightWidth = 1;
			this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderTopWidth = 1;
			this.groupPanel3.Style.CornerDiameter = 4;
			this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.chkRealtime, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.cbSecurity, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.nudLimitVol, 1, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// chkRealtime
			// 
			this.chkRealtime.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chkRealtime.BackgroundStyle.Class = "";
			this.chkRealtime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chkRealtime, "chkRealtime");
			this.chkRealtime.Name = "chkRealtime";
			this.chkRealtime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkRealtime.CheckedChanged += new System.EventHandler(this.chkRealtime_CheckedChanged);
			// 
			// cbSecurity
			// 
			resources.ApplyResources(this.cbSecurity, "cbSecurity");
			this.cbSecurity.Cursor = System.Windows.Forms.Cursors.Default;
			this.cbSecurity.DisplayMember = "Text";
			this.cbSecurity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbSecurity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSecurity.FormattingEnabled = true;
			this.cbSecurity.ItemHeight = 20;
			this.cbSecurity.Name = "cbSecurity";
			this.cbSecurity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbSecurity.SelectedIndexChanged += new System.EventHandler(this.cbSecurity_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// nudLimitVol
			// 
			// 
			// 
			// 
			this.nudLimitVol.BackgroundStyle.Class = "DateTimeInputBackground";
			this.nudLimitVol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.nudLimitVol.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.nudLimitVol, "nudLimitVol");
			this.nudLimitVol.MinValue = 1;
			this.nudLimitVol.Name = "nudLimitVol";
			this.nudLimitVol.ShowUpDown = true;
			this.nudLimitVol.Value = 1;
			this.nudLimitVol.ValueChanged += new System.EventHandler(this.nudLimitVol_ValueChanged);
			// 
			// panelEx2
			// 
			resources.ApplyResources(this.panelEx2, "panelEx2");
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx2.Controls.Add(this.txtSymbol);
			this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx2.Style.BackColorGradientAngle = 90;
			this.panelEx2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.panelEx2.Style.BorderBottomWidth = 1;
			this.panelEx2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.panelEx2.Style.BorderLeftWidth = 1;
			this.panelEx2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.panelEx2.Style.BorderRightWidth = 1;
			this.panelEx2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.panelEx2.Style.BorderTopWidth = 1;
			this.panelEx2.Style.CornerDiameter = 4;
			this.panelEx2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.panelEx2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.panelEx2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.panelEx2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.panelEx2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// txtSymbol
			// 
			this.txtSymbol.BackColor = System.Drawing.SystemColors.Window;
			// 
			// 
			// 
			this.txtSymbol.Border.Class = "TextBoxBorder";
			this.txtSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.txtSymbol, "txtSymbol");
			this.txtSymbol.MaxLength = 4;
			this.txtSymbol.Name = "txtSymbol";
			this.txtSymbol.PreventEnterBeep = true;
			this.txtSymbol.TextChanged += new System.EventHandler(this.txtAbbreviation_TextChanged);
			// 
			// ctlExecWorkflowFlatSingle
			// 
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ctlExecWorkflowFlatSingle";
			resources.ApplyResources(this, "$this");
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupPanel3.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudLimitVol)).EndInit();
			this.panelEx2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Attributes

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Captured in the constructors and used by run-once callbacks as the target of
		/// WM_ASYNCEVENT.
		/// </summary>
		private HandleRef m_handle;
		private beeTableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblPositionCaption;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
		private beeTableLayoutPanel tableLayoutPanel2;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkRealtime;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbSecurity;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevComponents.Editors.IntegerInput nudLimitVol;
		private DevComponents.DotNetBar.Controls.GroupPanel panelEx2;
		private DevComponents.DotNetBar.Controls.TextBoxX txtSymbol;

		#endregion Attributes

        private void nudLimitVol_ValueChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }

        private void nudLimitVol_ValueChangedSelectAll(object sender, EventArgs e)
        {
            nudLimitVol.SelectAll();
        }
    }
}
