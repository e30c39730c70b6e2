/*
 * A WinForms editor control for a percent alert, built around one numeric up-down input.
 * Initialize fills the input from an existing alert, and GetResult reads it back into a new
 * AlertPercent.
 */
using beeUI;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#pragma warning disable IDE0079
#pragma warning disable IDE1006

namespace veltaNix
{
	public class ctlEditAlertPercent : ctlEditAlertBase
	{
		private System.ComponentModel.IContainer components = null;
		private beeDoubleInput iPercent;

		public ctlEditAlertPercent()
		{
			InitializeComponent();

			// The parameterless constructor skips Initialize, so the input starts at zero.
			iPercent.Value = 0;
		}

		public ctlEditAlertPercent(AlertBase alert) : base(alert)
		{
			InitializeComponent();

			Initialize(alert);
		}

		public override void Initialize(AlertBase alert)
		{
			base.Initialize(alert);
			var objAlert = alert as AlertPercent;

			// An alert that is not an AlertPercent falls back to zero instead of failing.
			if (objAlert == null)
				iPercent.Value = 0;
			else
				iPercent.Value = objAlert.Percent;

			iPercent.SetDisplayFormat();
		}

		public override AlertBase GetResult()
		{
			// Each call builds a fresh alert rather than changing the one passed to Initialize.
			var result = new AlertPercent();

			result.Percent = iPercent.Value;

			return result;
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

		#region COMPONENT DESIGNER GENERATED CODE
		
		private void InitializeComponent()
		{
			iPercent = new beeDoubleInput();
			((ISupportInitialize)iPercent).BeginInit();
			this.SuspendLayout();
			// 
			// iPercent
			// 
			iPercent.AllowEmptyState = false;
			iPercent.BackgroundStyle.Class = "DateTimeInputBackground";
			iPercent.BackgroundStyle.CornerType = eCornerType.Square;
			iPercent.ButtonFreeText.Shortcut = eShortcut.F2;
			iPercent.DisplayFormat = "0.00";
			iPercent.Dock = DockStyle.Fill;
			iPercent.Increment = 1D;
			iPercent.Location = new Point(0, 0);
			iPercent.Name = "iPercent";
			iPercent.ShowUpDown = true;
			iPercent.Size = new System.Drawing.Size(318, 22);
			iPercent.TabIndex = 0;
			// 
			// ctlEditAlertPercent
			// 
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(iPercent);
			this.Name = "ctlEditAlertPercent";
			this.Size = new System.Drawing.Size(318, 24);
			((System.ComponentModel.ISupportInitialize)iPercent).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
