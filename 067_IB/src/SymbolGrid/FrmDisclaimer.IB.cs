/*
 * Builds a fixed-size dialog showing an image, title, notice text, an agreement check box and a
 * close button, with layout and text taken from resources. When the form closes by any route, it
 * stores the check box state in a static flag and clears the static instance holder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using calneVo;

namespace SymbolGrid
{
	internal sealed class SplashForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		private static calneVo.ThreadSafeObject<SplashForm> instance;

		/// <summary>
		/// False until the form first closes.
		/// </summary>
		private static bool accepted;

		private PictureBox pictureBox;

		private Label noticeLabel;

		private Label dateLabel;

		private IB.FrmDisclaimer.DisclaimerForm parts;

		static SplashForm()
		{
			instance = new calneVo.ThreadSafeObject<SplashForm>(null);
			accepted = false;
		}

		private SplashForm()
		{
			// Must exist before InitializeComponent, which creates the controls it holds.
			parts = new IB.FrmDisclaimer.DisclaimerForm();
			InitializeComponent();
			string str = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "ibsiteholdings.ico");
			// If an image file is missing, it is skipped without error.
			if (File.Exists(str))
			{
				base.Icon = new System.Drawing.Icon(str);
			}
			str = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "IB.jpg");
			if (File.Exists(str))
			{
				pictureBox.Load(str);
			}
			dateLabel.Text = System.DateTime.Now.ToString("#/#/#/#/#/#/#/#");
			base.FormClosing += SplashForm_FormClosing;
			// Hooked only after InitializeComponent, because CloseButton is created there.
			parts.CloseButton.Click += CloseButton_Click;
		}

		protected override void Dispose(bool b)
		{
			if (b)
			{
				parts.Components?.Dispose();
			}
			base.Dispose(b);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
			parts.MainPanel = new DevComponents.DotNetBar.PanelEx();
			parts.LayoutTable = new beeUI.beeTableLayoutPanel();
			pictureBox = new System.Windows.Forms.PictureBox();
			parts.TitleLabel = new System.Windows.Forms.Label();
			noticeLabel = new System.Windows.Forms.Label();
			parts.AgreeCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			parts.CloseButton = new DevComponents.DotNetBar.ButtonX();
			dateLabel = new System.Windows.Forms.Label();
			parts.MainPanel.SuspendLayout();
			parts.LayoutTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
			SuspendLayout();
			parts.MainPanel.CanvasColor = System.Drawing.Color.Empty;
			parts.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			parts.MainPanel.Controls.Add(parts.LayoutTable);
			parts.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			componentResourceManager.ApplyResources(parts.MainPanel, "panelEx1");
			parts.MainPanel.Name = "panelEx1";
			parts.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			parts.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			parts.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			parts.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			parts.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			parts.MainPanel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(parts.LayoutTable, "tableLayoutPanel1");
			parts.LayoutTable.Controls.Add(pictureBox, 0, 1);
			parts.LayoutTable.Controls.Add(parts.TitleLabel, 1, 1);
			parts.LayoutTable.Controls.Add(noticeLabel, 1, 2);
			parts.LayoutTable.Controls.Add(parts.AgreeCheckBox, 0, 4);
			parts.LayoutTable.Controls.Add(parts.CloseButton, 2, 4);
			parts.LayoutTable.Controls.Add(dateLabel, 3, 4);
			parts.LayoutTable.Name = "tableLayoutPanel1";
			componentResourceManager.ApplyResources(pictureBox, "pictureBox1");
			pictureBox.Name = "pictureBox1";
			parts.LayoutTable.SetRowSpan(pictureBox, 2);
			pictureBox.TabStop = false;
			componentResourceManager.ApplyResources(parts.TitleLabel, "label1");
			parts.LayoutTable.SetColumnSpan(parts.TitleLabel, 3);
			parts.TitleLabel.Name = "label1";
			componentResourceManager.ApplyResources(noticeLabel, "label3");
			parts.LayoutTable.SetColumnSpan(noticeLabel, 3);
			noticeLabel.Name = "label3";
			parts.AgreeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			parts.LayoutTable.SetColumnSpan(parts.AgreeCheckBox, 2);
			componentResourceManager.ApplyResources(parts.AgreeCheckBox, "checkBoxX1");
			parts.AgreeCheckBox.Name = "checkBoxX1";
			parts.AgreeCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			parts.CloseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(parts.CloseButton, "ႭႭ.ႭႭ");
			parts.CloseButton.Name = "ႭႭ";
			parts.CloseButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(dateLabel, "ႭႷ");
			parts.LayoutTable.SetColumnSpan(dateLabel, 2);
			dateLabel.Name = "ႭႷ";
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(parts.MainPanel);
			DoubleBuffered = true;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmDisclaimer";
			parts.MainPanel.ResumeLayout(false);
			parts.LayoutTable.ResumeLayout(false);
			parts.LayoutTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
			ResumeLayout(false);
		}

		private void SplashForm_FormClosing(object b, FormClosingEventArgs c)
		{
			accepted = parts.AgreeCheckBox.Checked;
			instance.Value = null;
		}

		private void CloseButton_Click(object b, EventArgs c)
		{
			Close();
		}
	}
}
