/*
 * A WinForms row that shows one strategy extension's description, an Active check box and a
 * Configure button. Setting Extension copies the description and active state into the controls.
 * Toggling the check box writes the state back, and the button shows the extension's form or, if
 * it has none, a task message. Each handler does nothing while no extension is set.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;
using galdaLio;
using zalneBex;
using galdaLio.Strategies;
using calneVo;

namespace IxroLio.Plugins
{
	public class ctlStrategyExtensionControlPanel : UserControl
	{
		private StrategyExtension _extension;

		private System.ComponentModel.IContainer components = null;
		private Label lblExtensionDescription;
		private ButtonX btnGUI;
		private CheckBoxX ctlVertical;
		private TableLayoutPanel cntTopContainers;

		public StrategyExtension Extension
		{
			get => _extension;
			set
			{
				_extension = value;
				Assign();
			}
		}

		public ctlStrategyExtensionControlPanel()
		{
			InitializeComponent();
		}

		private void Assign()
		{
			// Assigning null leaves the previous description and check state on screen.
			if (_extension == null) return;
			lblExtensionDescription.Text = _extension.Description;
			// If this raises CheckedChanged, the handler finds the values equal and writes nothing
			// back.
			ctlVertical.Checked = _extension.Active;
		}

		private void ctlVertical_CheckedChanged(object sender, EventArgs e)
		{
			if (_extension == null) return;

			if (_extension.Active != ctlVertical.Checked)
				_extension.Active = ctlVertical.Checked;
		}

		private void btnGUI_Click(object sender, EventArgs e)
		{
			if (_extension == null) return;

			//Makes the form of the specified extension visible.
			Form frmToEngine = _extension.ExtensionForm;
			// With no form, the message text is built from the extension's description.
			if (frmToEngine == null)
			{
				beeDialogs.ShowTaskMessage(IxroLio.Resources.Plugins.Plugins.Message, string.Format(IxroLio.Resources.Plugins.Plugins.ERR_ExtensionConfigureFailed, _extension.Description), false, null);
			}
			else
			{
				frmToEngine.BringToFront();
				frmToEngine.Show();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			cntTopContainers = new beeUI.beeTableLayoutPanel();
			this.lblExtensionDescription = new System.Windows.Forms.Label();
			this.btnGUI = new DevComponents.DotNetBar.ButtonX();
			this.ctlVertical = new DevComponents.DotNetBar.Controls.CheckBoxX();
			cntTopContainers.SuspendLayout();
			this.SuspendLayout();
			// 
			// cntTopContainers
			// 
			this.cntTopContainers.ColumnCount = 3;
			this.cntTopContainers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.cntTopContainers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.cntTopContainers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.cntTopContainers.Controls.Add(this.lblExtensionDescription, 0, 0);
			this.cntTopContainers.Controls.Add(this.btnGUI, 2, 0);
			this.cntTopContainers.Controls.Add(this.ctlVertical, 1, 0);
			this.cntTopContainers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cntTopContainers.Location = new System.Drawing.Point(0, 0);
			this.cntTopContainers.Name = "cntTopContainers";
			this.cntTopContainers.RowCount = 2;
			this.cntTopContainers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.cntTopContainers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.cntTopContainers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.cntTopContainers.Size = new System.Drawing.Size(609, 28);
			this.cntTopContainers.TabIndex = 0;
			// 
			// lblExtensionDescription
			// 
			this.lblExtensionDescription.AutoSize = true;
			this.lblExtensionDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblExtensionDescription.Location = new System.Drawing.Point(3, 0);
			this.lblExtensionDescription.Name = "lblExtensionDescription";
			this.lblExtensionDescription.Size = new System.Drawing.Size(403, 28);
			this.lblExtensionDescription.TabIndex = 0;
			this.lblExtensionDescription.Text = "Description";
			this.lblExtensionDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnGUI
			// 
			this.btnGUI.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnGUI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnGUI.Location = new System.Drawing.Point(512, 3);
			this.btnGUI.Name = "btnGUI";
			this.btnGUI.Size = new System.Drawing.Size(94, 22);
			this.btnGUI.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnGUI.TabIndex = 2;
			this.btnGUI.Text = "Configure";
			this.btnGUI.Click += new System.EventHandler(this.btnGUI_Click);
			// 
			// ctlVertical
			// 
			this.ctlVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ctlVertical.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlVertical.Location = new System.Drawing.Point(412, 3);
			this.ctlVertical.Name = "ctlVertical";
			this.ctlVertical.Size = new System.Drawing.Size(94, 22);
			this.ctlVertical.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ctlVertical.TabIndex = 1;
			this.ctlVertical.Text = "Active";
			this.ctlVertical.CheckedChanged += new System.EventHandler(this.ctlVertical_CheckedChanged);
			// 
			// ctlStrategyExtensionControlPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(cntTopContainers);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ctlStrategyExtensionControlPanel";
			this.Size = new System.Drawing.Size(609, 28);
			cntTopContainers.ResumeLayout(false);
			cntTopContainers.PerformLayout();
			this.ResumeLayout(false);

		}    
        #endregion

    }
}
