using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace OrderEntry
{
	internal sealed partial class DisclaimerForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		public bool Accepted;

		private beeUI.beeTableLayoutPanel layoutPanel;

		private Label headerLabel;

		private DevComponents.DotNetBar.ButtonX okButton;

		private Label messageLabel;

		private LinkLabel linkLabel;

		private DevComponents.DotNetBar.PanelEx contentPanel;

		private PictureBox iconPictureBox;

		private DevComponents.DotNetBar.Controls.CheckBoxX acceptCheckBox;

		private IContainer components = null;

		private int ownerThreadId;

		public DisclaimerForm()
		{
			this.InitializeComponent();
			string iconPath = IB.frmLoginNotice.ႥႣ<string, string, string>(SymbolSelectionFile.ႤႥ<AppDomain>(AppDomain.CurrentDomain, 'Ȕ', 605), OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943187, 1), IB.SerializationSupport.Ⴃ(7, null, 1076820676), 921, '\u038B');
			if (ExpirySelectionForm.ႠႨ<string>(iconPath, 985, 947))
			{
				IB.frmLoginNotice.ႭႣ<DevComponents.DotNetBar.OfficeForm, Icon>(this, new Icon(iconPath), 151, 219);
			}
			this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
			this.CreateControl();
			if (!base.IsHandleCreated)
			{
				base.CreateHandle();
			}
			_ = base.Handle;
			this.linkLabel.Links.Add(new LinkLabel.Link
			{
				LinkData = IBAccountParametersPanel.DecodeString(417367610, '¦', 4)
			});
		}

		public void ShowNotice()
		{
			if (base.IsDisposed)
			{
				return;
			}
			if (this.ownerThreadId != Thread.CurrentThread.ManagedThreadId)
			{
				base.Invoke(new MethodInvoker(this.ShowNotice));
				return;
			}
			if (!this.Accepted)
			{
				base.Show();
				base.BringToFront();
			}
		}

		private void LinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(e.Link.LinkData as string);
		}

		private void OkButtonClick(object sender, EventArgs e)
		{
			this.Accepted = this.acceptCheckBox.Checked;
			base.Close();
		}

		private void DisclaimerFormFormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)
			{
				base.Hide();
				e.Cancel = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DisclaimerForm));
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.headerLabel = new Label();
			this.iconPictureBox = new PictureBox();
			this.acceptCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.okButton = new DevComponents.DotNetBar.ButtonX();
			this.messageLabel = new Label();
			this.linkLabel = new LinkLabel();
			this.contentPanel = new DevComponents.DotNetBar.PanelEx();
			this.layoutPanel.SuspendLayout();
			((ISupportInitialize)this.iconPictureBox).BeginInit();
			this.contentPanel.SuspendLayout();
			base.SuspendLayout();
			this.layoutPanel.BackColor = SymbolSelectionPanel.PickStateColor(890, 791);
			componentResourceManager.ApplyResources(this.layoutPanel, IBAccountParametersPanel.DecodeString(417367604, 'V', 0));
			this.layoutPanel.Controls.Add(this.headerLabel, 2, 1);
			this.layoutPanel.Controls.Add(this.iconPictureBox, 1, 1);
			this.layoutPanel.Controls.Add(this.acceptCheckBox, 1, 4);
			this.layoutPanel.Controls.Add(this.okButton, 3, 4);
			this.layoutPanel.Controls.Add(this.messageLabel, 2, 2);
			this.layoutPanel.Controls.Add(this.linkLabel, 2, 3);
			this.layoutPanel.Name = IBAccountParametersPanel.DecodeString(417367605, 'Ò', 1);
			componentResourceManager.ApplyResources(this.headerLabel, IB.ctlBookSettings.Ⴜ(5, 1650087078, null));
			this.layoutPanel.SetColumnSpan(this.headerLabel, 3);
			this.headerLabel.Name = IB.ctlBookSettings.Ⴜ(0, 1650087075, null);
			componentResourceManager.ApplyResources(this.iconPictureBox, OptionChainSelectionSnapshot.DecodeTypeString(typeof(SymbolSelectionForm), 838805398, 'í', 4));
			this.iconPictureBox.Name = OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.ai), 838805399, '½', 5);
			this.iconPictureBox.TabStop = false;
			this.acceptCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.layoutPanel.SetColumnSpan(this.acceptCheckBox, 2);
			componentResourceManager.ApplyResources(this.acceptCheckBox, ContractQuote.DecodeCachedString(869978885, 8, 15));
			this.acceptCheckBox.Name = ContractQuote.DecodeCachedString(869978894, 3, 1);
			this.acceptCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.okButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.okButton, ContractQuote.DecodeCachedString(869979141, 5, 4));
			this.okButton.Name = ContractQuote.DecodeCachedString(869979137, 1, 22);
			this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.okButton.Click += new EventHandler(this.OkButtonClick);
			componentResourceManager.ApplyResources(this.messageLabel, ContractQuote.DecodeCachedString(869981351, 3, 12));
			this.layoutPanel.SetColumnSpan(this.messageLabel, 3);
			this.messageLabel.Name = ContractQuote.DecodeCachedString(869981350, 2, 30);
			this.linkLabel.ActiveLinkColor = IB.Resources.frmCustomFilterExpiries.PickColor('ø', 209);
			componentResourceManager.ApplyResources(this.linkLabel, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943452, 2));
			this.layoutPanel.SetColumnSpan(this.linkLabel, 3);
			this.linkLabel.DisabledLinkColor = IB.Resources.frmCustomFilterExpiries.PickColor('f', 79);
			this.linkLabel.Name = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943446, 8);
			this.linkLabel.TabStop = true;
			this.linkLabel.VisitedLinkColor = Color.White;
			this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelLinkClicked);
			this.contentPanel.CanvasColor = SystemColors.Control;
			this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.contentPanel.Controls.Add(this.layoutPanel);
			this.contentPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.contentPanel, IBAccountParametersPanel.DecodeString(417366439, '¨', 0));
			this.contentPanel.Name = IBAccountParametersPanel.DecodeString(417366436, 'ï', 3);
			this.contentPanel.Style.Alignment = StringAlignment.Center;
			this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.contentPanel.Style.GradientAngle = 90;
			base.AutoScaleMode = AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943440, 0));
			base.Controls.Add(this.contentPanel);
			this.DoubleBuffered = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943194, 0);
			base.FormClosing += new FormClosingEventHandler(this.DisclaimerFormFormClosing);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			((ISupportInitialize)this.iconPictureBox).EndInit();
			this.contentPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
