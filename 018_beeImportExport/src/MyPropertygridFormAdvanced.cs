/*
 * Shows the object passed to the constructor in a DevComponents property grid that fills the form
 * and uses tooltip help.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;

namespace beeImportExport
{
	[DesignerGenerated]
	public partial class MyPropertygridFormAdvanced : Form
	{
		private IContainer components;

		private AdvPropertyGrid _AdvPropertyGrid1;

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Owned components are released only on explicit disposal, not during
				// finalization.
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			this.AdvPropertyGrid1 = new AdvPropertyGrid();
			((ISupportInitialize)this.AdvPropertyGrid1).BeginInit();
			this.SuspendLayout();
			this.AdvPropertyGrid1.Dock = DockStyle.Fill;
			this.AdvPropertyGrid1.GridLinesColor = Color.WhiteSmoke;
			this.AdvPropertyGrid1.HelpType = ePropertyGridHelpType.SuperTooltip;
			this.AdvPropertyGrid1.Location = new Point(0, 0);
			this.AdvPropertyGrid1.Name = "AdvPropertyGrid1";
			this.AdvPropertyGrid1.Size = new Size(719, 423);
			this.AdvPropertyGrid1.TabIndex = 0;
			this.AdvPropertyGrid1.Text = "AdvPropertyGrid1";
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(719, 423);
			this.Controls.Add(this.AdvPropertyGrid1);
			this.Name = "MyPropertygridFormAdvanced";
			this.Text = "MyPropertygridFormAdvanced";
			((ISupportInitialize)this.AdvPropertyGrid1).EndInit();
			this.ResumeLayout(false);
		}

		internal virtual AdvPropertyGrid AdvPropertyGrid1
		{
			get
			{
				return this._AdvPropertyGrid1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._AdvPropertyGrid1 = value;
			}
		}

		public MyPropertygridFormAdvanced(object obj)
		{
			this.InitializeComponent();
			// The grid exists only after InitializeComponent runs, so it must be created before
			// the object is assigned.
			this.AdvPropertyGrid1.SelectedObject = RuntimeHelpers.GetObjectValue(obj);
		}
	}
}
