/*
 * A fixed-size notice window. The constructor builds the controls, loads an icon and a picture
 * from the Images folder beside the executable when those files exist, and puts the current year
 * in the footer. However the form closes, the check box state is copied into a static flag and the
 * shared instance holder is cleared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace OrderEntry
{
	internal sealed partial class NoticeForm : MetroForm
	{
		private NoticeForm()
		{
			this.InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "iB.ico");
			if (File.Exists(iconPath))
			{
				this.Icon = new Icon(iconPath);
			}
			string imagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "iB.jpg");
			if (File.Exists(imagePath))
			{
				this.pictureBox.Load(imagePath);
			}
			// The "yyyy" format gives only the four-digit year of the local clock.
			this.controls.FooterLabel.Text = DateTime.Now.ToString("yyyy");
			base.FormClosing += this.OnFormClosing;
			this.controls.ActionButton.Click += this.OnActionButtonClick;
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended on every container while resource values are applied, then resumed
		/// once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(NoticeForm));
			this.backgroundPanel = new PanelEx();
			this.controls.Layout = new beeTableLayoutPanel();
			this.pictureBox = new PictureBox();
			this.controls.HeaderLabel = new Label();
			this.messageLabel = new Label();
			this.doNotShowAgainCheckBox = new CheckBoxX();
			this.controls.ActionButton = new ButtonX();
			this.controls.FooterLabel = new Label();
			this.backgroundPanel.SuspendLayout();
			this.controls.Layout.SuspendLayout();
			((ISupportInitialize)this.pictureBox).BeginInit();
			this.SuspendLayout();
			this.backgroundPanel.CanvasColor = Color.Empty;
			this.backgroundPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.backgroundPanel.Controls.Add(this.controls.Layout);
			this.backgroundPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.backgroundPanel, "panelEx1");
			this.backgroundPanel.Name = "panelEx1";
			this.backgroundPanel.Style.Alignment = StringAlignment.Center;
			this.backgroundPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.backgroundPanel.Style.Border = eBorderType.SingleLine;
			this.backgroundPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.backgroundPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.backgroundPanel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this.controls.Layout, "tableLayoutPanel1");
			this.controls.Layout.Controls.Add(this.pictureBox, 0, 1);
			this.controls.Layout.Controls.Add(this.controls.HeaderLabel, 1, 1);
			this.controls.Layout.Controls.Add(this.messageLabel, 1, 2);
			this.controls.Layout.Controls.Add(this.doNotShowAgainCheckBox, 0, 4);
			this.controls.Layout.Controls.Add(this.controls.ActionButton, 2, 4);
			this.controls.Layout.Controls.Add(this.controls.FooterLabel, 3, 4);
			this.controls.Layout.Name = "tableLayoutPanel1";
			componentResourceManager.ApplyResources(this.pictureBox, "pictureBox1");
			this.pictureBox.Name = "pictureBox1";
			this.controls.Layout.SetRowSpan(this.pictureBox, 2);
			this.pictureBox.TabStop = false;
			componentResourceManager.ApplyResources(this.controls.HeaderLabel, "label19");
			this.controls.Layout.SetColumnSpan(this.controls.HeaderLabel, 3);
			this.controls.HeaderLabel.Name = "label19";
			componentResourceManager.ApplyResources(this.messageLabel, "label7");
			this.controls.Layout.SetColumnSpan(this.messageLabel, 3);
			this.messageLabel.Name = "label7";
			this.doNotShowAgainCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			this.controls.Layout.SetColumnSpan(this.doNotShowAgainCheckBox, 2);
			componentResourceManager.ApplyResources(this.doNotShowAgainCheckBox, "labelend");
			this.doNotShowAgainCheckBox.Name = "labelend";
			this.doNotShowAgainCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ActionButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controls.ActionButton, "button2");
			this.controls.ActionButton.Name = "button2";
			this.controls.ActionButton.Style = eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(this.controls.FooterLabel, "labelx1");
			this.controls.Layout.SetColumnSpan(this.controls.FooterLabel, 2);
			this.controls.FooterLabel.Name = "labelx1";
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.backgroundPanel);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.Name = "frmNotice";
			this.backgroundPanel.ResumeLayout(false);
			this.controls.Layout.ResumeLayout(false);
			this.controls.Layout.PerformLayout();
			((ISupportInitialize)this.pictureBox).EndInit();
			this.ResumeLayout(false);
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Because the field is static, the choice outlives this form.
			NoticeForm.doNotShowAgain = this.doNotShowAgainCheckBox.Checked;
			// Clearing the shared holder drops its reference to the form that is closing.
			NoticeForm.instance.Value = null;
		}

		private void OnActionButtonClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private static readonly ThreadSafeObject<NoticeForm> instance = new ThreadSafeObject<NoticeForm>(null);

		private static bool doNotShowAgain;

		private IContainer components;

		private PanelEx backgroundPanel;

		private PictureBox pictureBox;

		private Label messageLabel;

		private CheckBoxX doNotShowAgainCheckBox;

		private DataHelper.ControlGroup controls;
	}
}
