/*
 * Editor panel for a text-and-sound workflow item. Display copies the item's text, sound path,
 * abbreviation, send-email flag and repeat count into the controls, and Save writes them back. A
 * repeat count of int.MaxValue stands for "until stopped": it appears as a checked box, and that
 * box disables the count editor. The text, sound, abbreviation, count and until-stopped handlers
 * set m_changed, and Display clears it once loading is done. The sound row lets the user pick,
 * clear or play a file.
 */
#region Using Directives

using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using IxroLio.Workflow.Executors;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace IxroLio.Workflow.Edit.Frames
{
	/// <summary>
	/// user control
	/// </summary>
	public partial class ctlExecWorkflowTextSound : ctlWorkflowItemBaseEditor
	{
        private System.ComponentModel.IContainer components;
        private beeTableLayoutPanel table;
        private beeTableLayoutPanel tableMain;
        private DevComponents.DotNetBar.Controls.TextBoxX tbSound;
        DevComponents.DotNetBar.ButtonX butOpenSound;
        System.Windows.Forms.Label lblSound;
        private DevComponents.DotNetBar.Controls.TextBoxX tbText;
        System.Windows.Forms.Label lblText;
        DevComponents.DotNetBar.Controls.TextBoxX tbAbbreviation;
        System.Windows.Forms.Label lblRepeat;
        DevComponents.Editors.IntegerInput editRepeatCount;
        DevComponents.DotNetBar.Controls.CheckBoxX cbSendEmail;
        System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.ButtonX butPlaySound;
        private DevComponents.DotNetBar.ButtonX butInfo;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        DevComponents.DotNetBar.Controls.CheckBoxX cbUntilStopped;
		/// <summary>
		/// Constructor.
		/// </summary>
		public ctlExecWorkflowTextSound()
		{
			InitializeComponent();
			// This runs after InitializeComponent, so it overrides any caption applied from
			// resources.
			cbSendEmail.Text = string.Empty;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ctlExecWorkflowTextSound(WorkflowExecutor executor) : base(executor)
		{
			InitializeComponent();
			cbSendEmail.Text = string.Empty;
        }

		/// <summary>
		/// Shows properties of workflow item.
		/// </summary>
		protected override void Display()
		{
			// Display does nothing unless the executor is an ExecWorkflowTextAndSound, which also
			// covers a null executor.
			ExecWorkflowTextAndSound workflow = m_executor as ExecWorkflowTextAndSound;

            if (workflow == null)
				return;

            tbText.Text = workflow.Text;
            tbSound.Text = workflow.Sound;
            tbAbbreviation.Text = workflow.Abbreviation;
            cbSendEmail.Checked = workflow.SendEmail;
            // int.MaxValue is the stored marker for repeating until stopped. The count editor is
            // parked at 1 and disabled, so unchecking the box shows a valid count.
            if (workflow.RepeatCount == int.MaxValue)
            {
               cbUntilStopped.Checked = true;
               ((Control)this.editRepeatCount).Enabled = false;
               this.editRepeatCount.Value = 1; // Default value - 1 time 
            }
            else
            {
				cbUntilStopped.Checked = false;
				((Control)this.editRepeatCount).Enabled = !m_readOnly;
				// Stored counts below 1, such as 0 or -3, are shown as 1, which matches the
				// editor's MinValue of 1. A later Save writes that 1 back.
				if (workflow.RepeatCount < 1)
						editRepeatCount.Value = 1;
					else
						editRepeatCount.Value = workflow.RepeatCount;
            }

            // Filling the controls above fires their change handlers, and each of those sets
            // m_changed. The flag is therefore reset last; resetting it earlier would make a
            // freshly loaded item look edited.
            m_changed = false;
		}

		/// <summary>
		/// Saves user edited properties in workflow item.
		/// </summary>
		public override void Save(WorkflowExecutor exec = null)
		{
            ExecWorkflowTextAndSound workflow = null;

            // An explicit exec takes precedence over m_executor. If the target is not an
            // ExecWorkflowTextAndSound, the method returns without writing anything.
            if (exec != null)
               workflow = exec as ExecWorkflowTextAndSound;
            else
               workflow = m_executor as ExecWorkflowTextAndSound; ;


			if (workflow == null)
				return;

            workflow.Text = tbText.Text;
            workflow.Sound = tbSound.Text;
            workflow.Abbreviation = tbAbbreviation.Text;
            workflow.SendEmail = cbSendEmail.Checked;

            // When the box is checked, the editor's value is ignored and int.MaxValue is stored;
            // Display maps it back to the checked box.
            if (cbUntilStopped.Checked)
               workflow.RepeatCount = int.MaxValue;
               else
                  workflow.RepeatCount = editRepeatCount.Value;

            
        }

		private void butInfo_Click(object sender, EventArgs e)
		{
			// Clearing the path also fires tbSound_TextChanged before AfterUserEdit is called.
			tbSound.Text = string.Empty;
			AfterUserEdit(null, EventArgs.Empty);
		}

		/// <summary>
		/// Sets control read-only or editable.
		/// </summary>
		/// <param name="value">True to make control editable, false to make it read-only.</param>
		protected override void SetReadOnly(bool value)
		{
			base.SetReadOnly(value);
			tbText.Enabled = !value;
			tbSound.Enabled = !value;
			tbAbbreviation.Enabled = !value;
            butInfo.Enabled = !value;
            butOpenSound.Enabled = !value;
            cbSendEmail.Enabled = !value;
            cbUntilStopped.Enabled = !value;

           // In read-only mode the count editor is always disabled. When editable, it stays
           // disabled while until-stopped is checked, the same rule cbUntilStopped_CheckedChanged
           // applies.
           if (value)
              ((Control)editRepeatCount).Enabled = !value;
             else
                ((Control)editRepeatCount).Enabled = !cbUntilStopped.Checked;
        }

        private void cbUntilStopped_CheckedChanged(object sender, EventArgs e)
        {
			if (cbUntilStopped.Checked)
				((Control)this.editRepeatCount).Enabled = false;
			else
				((Control)this.editRepeatCount).Enabled = !m_readOnly;

			m_changed = true;
		}

		/// <summary>
		/// TextBox property values changed.
		/// </summary>
		private void tbText_TextChanged(object sender, EventArgs e)
		{
			m_changed = true;
		}

		/// <summary>
		/// TextBox property values changed.
		/// </summary>
		private void tbSound_TextChanged(object sender, EventArgs e)
		{
			m_changed = true;
		}

		/// <summary>
		/// TextBox property values changed.
		/// </summary>
		private void tbAbbreviation_TextChanged(object sender, EventArgs e)
		{
			m_changed = true;
		}

		/// <summary>
		/// Repeat count value changed.
		/// </summary>
		private void editRepeatCount_ValueChanged(object sender, EventArgs e)
		{
            m_changed = true;
		}

		/// <summary>
		/// FileName is reset so the dialog does not preselect the last choice. On OK the path goes
		/// into tbSound, which fires tbSound_TextChanged; Cancel leaves the box unchanged.
		/// </summary>
		private void ButSelectSound_Click(object sender, EventArgs e)
		{
			//  Select file from Open File Dialog
			OpenFileDialog.FileName = string.Empty;

		   // Set filter for file extension
		   OpenFileDialog.Filter = "WAV File (*.wav)|*.wav|MP3 File (*.mp3)|*.mp3|All files (*.*)|*.*";


		   // Display OpenFileDialog by calling ShowDialog method
		   DialogResult result = OpenFileDialog.ShowDialog();

		   //  Test result.
		  if (result == DialogResult.OK)
				tbSound.Text = OpenFileDialog.FileName;
		}

      private void butPlaySound_Click(object sender, EventArgs e)
      {

         // With no path there is nothing to play.
         if (string.IsNullOrEmpty(tbSound.Text))
         {
            return;
         }

         // Failures while loading or playing the file are caught and passed to the logger rather
         // than reaching the UI.
         try
         {
            using (var soundPlayer = new System.Media.SoundPlayer(tbSound.Text)){
            soundPlayer.Play();
            }
         }
         catch (Exception ex)
         {
            zalneBex.Logger.Iceberg.Error(ex);
         }
             
      }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only during explicit disposal and only if it was created.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the text, sound, email, repeat and until-stopped controls in a grid inside
		/// groupPanel1 and the abbreviation box in groupPanel2. Sizes, positions and captions come
		/// from resources. It also wires the change and click handlers used above and sets the
		/// count editor's minimum and starting value to 1.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlExecWorkflowTextSound));
			this.table = new beeTableLayoutPanel();
			this.cbUntilStopped = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.butPlaySound = new DevComponents.DotNetBar.ButtonX();
			this.butInfo = new DevComponents.DotNetBar.ButtonX();
			this.tbSound = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.lblSound = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.tbText = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.lblRepeat = new System.Windows.Forms.Label();
			this.editRepeatCount = new DevComponents.Editors.IntegerInput();
			this.cbSendEmail = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.butOpenSound = new DevComponents.DotNetBar.ButtonX();
			this.tbAbbreviation = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.tableMain = new beeTableLayoutPanel();
			this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.table.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editRepeatCount)).BeginInit();
			this.tableMain.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			this.groupPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// table
			// 
			resources.ApplyResources(this.table, "table");
			this.table.Controls.Add(this.cbUntilStopped, 1, 4);
			this.table.Controls.Add(this.butPlaySound, 4, 1);
			this.table.Controls.Add(this.butInfo, 3, 1);
			this.table.Controls.Add(this.tbSound, 1, 1);
			this.table.Controls.Add(this.lblSound, 0, 1);
			this.table.Controls.Add(this.lblText, 0, 0);
			this.table.Controls.Add(this.tbText, 1, 0);
			this.table.Controls.Add(this.lblRepeat, 0, 3);
			this.table.Controls.Add(this.editRepeatCount, 1, 3);
			this.table.Controls.Add(this.cbSendEmail, 1, 2);
			this.table.Controls.Add(this.butOpenSound, 2, 1);
			this.table.Name = "table";
			// 
			// cbUntilStopped
			// 
			this.cbUntilStopped.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.table.SetColumnSpan(this.cbUntilStopped, 4);
			resources.ApplyResources(this.cbUntilStopped, "cbUntilStopped");
			this.cbUntilStopped.Name = "cbUntilStopped";
			this.cbUntilStopped.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbUntilStopped.CheckedChanged += new System.EventHandler(this.cbUntilStopped_CheckedChanged);
			// 
			// butPlaySound
			// 
			this.butPlaySound.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.butPlaySound, "butPlaySound");
			this.butPlaySound.Image = ((System.Drawing.Image)(resources.GetObject("butPlaySound.Image")));
			this.butPlaySound.Name = "butPlaySound";
			this.butPlaySound.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.butPlaySound.Click += new System.EventHandler(this.butPlaySound_Click);
			// 
			// butInfo
			// 
			this.butInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.butInfo, "butInfo");
			this.butInfo.Image = ((System.Drawing.Image)(resources.GetObject("butInfo.Image")));
			this.butInfo.Name = "butInfo";
			this.butInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.butInfo.Click += new System.EventHandler(this.butInfo_Click);
			// 
			// tbSound
			// 
			this.tbSound.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.tbSound, "tbSound");
			this.tbSound.Name = "tbSound";
			this.tbSound.PreventEnterBeep = true;
			this.tbSound.TextChanged += new System.EventHandler(this.tbSound_TextChanged);
			// 
			// lblSound
			// 
			resources.ApplyResources(this.lblSound, "lblSound");
			this.lblSound.Name = "lblSound";
			// 
			// lblText
			// 
			resources.ApplyResources(this.lblText, "lblText");
			this.lblText.Name = "lblText";
			// 
			// tbText
			// 
			this.tbText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.table.SetColumnSpan(this.tbText, 4);
			resources.ApplyResources(this.tbText, "tbText");
			this.tbText.Name = "tbText";
			this.tbText.PreventEnterBeep = true;
			this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
			// 
			// lblRepeat
			// 
			resources.ApplyResources(this.lblRepeat, "lblRepeat");
			this.lblRepeat.Name = "lblRepeat";
			// 
			// editRepeatCount
			// 
			this.editRepeatCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.editRepeatCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.table.SetColumnSpan(this.editRepeatCount, 4);
			resources.ApplyResources(this.editRepeatCount, "editRepeatCount");
			this.editRepeatCount.MinValue = 1;
			this.editRepeatCount.Name = "editRepeatCount";
			this.editRepeatCount.ShowUpDown = true;
			this.editRepeatCount.Value = 1;
			this.editRepeatCount.ValueChanged += new System.EventHandler(this.editRepeatCount_ValueChanged);
			// 
			// cbSendEmail
			// 
			this.cbSendEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.table.SetColumnSpan(this.cbSendEmail, 4);
			resources.ApplyResources(this.cbSendEmail, "cbSendEmail");
			this.cbSendEmail.Name = "cbSendEmail";
			this.cbSendEmail.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// butOpenSound
			// 
			this.butOpenSound.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.butOpenSound, "butOpenSound");
			this.butOpenSound.Name = "butOpenSound";
			this.butOpenSound.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.butOpenSound.Click += new System.EventHandler(this.ButSelectSound_Click);
			// 
			// tbAbbreviation
			// 
			this.tbAbbreviation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.tbAbbreviation, "tbAbbreviation");
			this.tbAbbreviation.Name = "tbAbbreviation";
			this.tbAbbreviation.PreventEnterBeep = true;
			this.tbAbbreviation.TextChanged += new System.EventHandler(this.tbAbbreviation_TextChanged);
			// 
			// tableMain
			// 
			resources.ApplyResources(this.tableMain, "tableMain");
			this.tableMain.Controls.Add(this.groupPanel1, 1, 0);
			this.tableMain.Controls.Add(this.groupPanel2, 1, 2);
			this.tableMain.Name = "tableMain";
			// 
			// OpenFileDialog
			// 
			resources.ApplyResources(this.OpenFileDialog, "OpenFileDialog");
			// 
			// groupPanel1
			// 
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel1.Controls.Add(this.table);
			this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// groupPanel2
			// 
			this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel2.Controls.Add(this.tbAbbreviation);
			this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.groupPanel2, "groupPanel2");
			this.groupPanel2.Name = "groupPanel2";
			this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel2.Style.BackColorGradientAngle = 90;
			this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderBottomWidth = 1;
			this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderLeftWidth = 1;
			this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderRightWidth = 1;
			this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderTopWidth = 1;
			this.groupPanel2.Style.CornerDiameter = 4;
			this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// ctlExecWorkflowTextSound
			// 
			this.Controls.Add(this.tableMain);
			this.Name = "ctlExecWorkflowTextSound";
			resources.ApplyResources(this, "$this");
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.editRepeatCount)).EndInit();
			this.tableMain.ResumeLayout(false);
			this.groupPanel1.ResumeLayout(false);
			this.groupPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}
