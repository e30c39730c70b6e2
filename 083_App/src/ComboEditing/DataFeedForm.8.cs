/*
 * Builds the form's controls in a table layout, hands several to dataManager, and wires combo and
 * button events; a right mouse-down shows a prompt that may lead to LoadFutures.
 */
using SymbolManager2.Forms;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace ComboEditing {
	internal sealed partial class DataFeedForm : DevComponents.DotNetBar.Metro.MetroForm {
#region Form Initialization
/// <summary>
/// dataManager must already be non-null, since controls are assigned into its properties.
/// </summary>
private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataFeedForm));
			this.mainPanel = new DevComponents.DotNetBar.PanelEx();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.symbolCheckList = new beeUI.beeCheckBoxList();
			this.dataManager.TitleLabel = new System.Windows.Forms.Label();
			this.dataManager.DataFeedLabel = new System.Windows.Forms.Label();
			this.dataManager.ExchangeLabel = new System.Windows.Forms.Label();
			this.exchangeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.menuButton = new DevComponents.DotNetBar.ButtonX();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.dataFeedCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.statusLabel = new System.Windows.Forms.Label();
			this.dataManager.InfoLabel = new System.Windows.Forms.Label();
			this.futuresLabel = new System.Windows.Forms.Label();
			this.dataManager.FuturesCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.connectButton = new DevComponents.DotNetBar.ButtonX();
			this.dataManager.ReloadButton = new DevComponents.DotNetBar.ButtonX();
			this.mainPanel.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
			this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.layoutPanel);
			this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.mainPanel, "Ⴈ");
			this.mainPanel.Name = "Ⴈ";
			this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			// 
			// layoutPanel
			// 
			resources.ApplyResources(this.layoutPanel, "Ⴃ");
			this.layoutPanel.Controls.Add(this.symbolCheckList, 3, 4);
			this.layoutPanel.Controls.Add(this.dataManager.TitleLabel, 1, 1);
			this.layoutPanel.Controls.Add(this.dataManager.DataFeedLabel, 1, 2);
			this.layoutPanel.Controls.Add(this.dataManager.ExchangeLabel, 1, 3);
			this.layoutPanel.Controls.Add(this.exchangeCombo, 3, 3);
			this.layoutPanel.Controls.Add(this.menuButton, 3, 9);
			this.layoutPanel.Controls.Add(this.cancelButton, 4, 9);
			this.layoutPanel.Controls.Add(this.dataFeedCombo, 3, 2);
			this.layoutPanel.Controls.Add(this.statusLabel, 1, 4);
			this.layoutPanel.Controls.Add(this.dataManager.InfoLabel, 1, 5);
			this.layoutPanel.Controls.Add(this.futuresLabel, 1, 7);
			this.layoutPanel.Controls.Add(this.dataManager.FuturesCombo, 3, 7);
			this.layoutPanel.Controls.Add(this.connectButton, 1, 9);
			this.layoutPanel.Controls.Add(this.dataManager.ReloadButton, 3, 6);
			this.layoutPanel.Name = "Ⴃ";
			// 
			// symbolCheckList
			// 
			this.symbolCheckList.Border.Class = "ListViewBorder";
			this.symbolCheckList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.symbolCheckList.CheckBoxes = true;
			this.layoutPanel.SetColumnSpan(this.symbolCheckList, 2);
			resources.ApplyResources(this.symbolCheckList, "ႳႤ");
			this.symbolCheckList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.symbolCheckList.HideSelection = false;
			this.symbolCheckList.Name = "ႳႤ";
			this.layoutPanel.SetRowSpan(this.symbolCheckList, 2);
			this.symbolCheckList.UseCompatibleStateImageBehavior = false;
			this.symbolCheckList.View = System.Windows.Forms.View.Details;
			// 
			// dataManager.TitleLabel
			// 
			resources.ApplyResources(this.dataManager.TitleLabel, "resource.Text42");
			this.layoutPanel.SetColumnSpan(this.dataManager.TitleLabel, 4);
			this.dataManager.TitleLabel.Name = "ႳႥ.cp";
			// 
			// dataManager.DataFeedLabel
			// 
			resources.ApplyResources(this.dataManager.DataFeedLabel, "resource.Text17");
			this.layoutPanel.SetColumnSpan(this.dataManager.DataFeedLabel, 2);
			this.dataManager.DataFeedLabel.Name = "ႳႥ.Ⴍ";
			// 
			// dataManager.ExchangeLabel
			// 
			resources.ApplyResources(this.dataManager.ExchangeLabel, "resource.Text20");
			this.layoutPanel.SetColumnSpan(this.dataManager.ExchangeLabel, 2);
			this.dataManager.ExchangeLabel.Name = "ႳႥ.Ⴓ";
			// 
			// exchangeCombo
			// 
			this.layoutPanel.SetColumnSpan(this.exchangeCombo, 2);
			this.exchangeCombo.DisplayMember = "ContractsCombo";
			resources.ApplyResources(this.exchangeCombo, "ႤႤ");
			this.exchangeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.exchangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.exchangeCombo.FormattingEnabled = true;
			this.exchangeCombo.Name = "ႤႤ";
			this.exchangeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.exchangeCombo.SelectedIndexChanged += new System.EventHandler(this.OnFormShownCheck);
			// 
			// menuButton
			// 
			this.menuButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.menuButton, "resource.Text2");
			this.menuButton.Name = "ႤႳ";
			this.menuButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.menuButton.Click += new System.EventHandler(this.SaveChanges);
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "resource.Text3");
			this.cancelButton.Name = "ႤႠ";
			this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// dataFeedCombo
			// 
			this.layoutPanel.SetColumnSpan(this.dataFeedCombo, 2);
			this.dataFeedCombo.DisplayMember = "CurrenciesCombo";
			resources.ApplyResources(this.dataFeedCombo, "resource.Text4");
			this.dataFeedCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.dataFeedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dataFeedCombo.FormattingEnabled = true;
			this.dataFeedCombo.Name = "ႤႥ";
			this.dataFeedCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.dataFeedCombo.SelectedIndexChanged += new System.EventHandler(this.OnMarketFormLoad);
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, "ႤႷ");
			this.layoutPanel.SetColumnSpan(this.statusLabel, 2);
			this.statusLabel.Name = "ႤႷ";
			// 
			// dataManager.InfoLabel
			// 
			resources.ApplyResources(this.dataManager.InfoLabel, "ႳႥ.Ⴗ");
			this.layoutPanel.SetColumnSpan(this.dataManager.InfoLabel, 2);
			this.dataManager.InfoLabel.Name = "ႳႥ.Ⴗ";
			// 
			// futuresLabel
			// 
			resources.ApplyResources(this.futuresLabel, "resource.Text14");
			this.layoutPanel.SetColumnSpan(this.futuresLabel, 2);
			this.futuresLabel.Name = "ႤႣ";
			// 
			// dataManager.FuturesCombo
			// 
			this.layoutPanel.SetColumnSpan(this.dataManager.FuturesCombo, 2);
			this.dataManager.FuturesCombo.DisplayMember = "Text";
			resources.ApplyResources(this.dataManager.FuturesCombo, "ႳႥ.Ⴈ");
			this.dataManager.FuturesCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.dataManager.FuturesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dataManager.FuturesCombo.FormattingEnabled = true;
			this.dataManager.FuturesCombo.Name = "ႳႥ.Ⴈ";
			this.dataManager.FuturesCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// connectButton
			// 
			this.connectButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.connectButton, "resource.Text7");
			this.connectButton.Name = "ႤႼ";
			this.connectButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.connectButton.Click += new System.EventHandler(this.ImportSymbols);
			// 
			// dataManager.ReloadButton
			// 
			this.dataManager.ReloadButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.layoutPanel.SetColumnSpan(this.dataManager.ReloadButton, 2);
			resources.ApplyResources(this.dataManager.ReloadButton, "resource.Text1");
			this.dataManager.ReloadButton.Name = "ႳႥ.Ⴃ";
			this.dataManager.ReloadButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.dataManager.ReloadButton.Click += new System.EventHandler(this.ConfirmAndReloadFeeds);
			// 
			// DataFeedForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ႥႷႳ";
			this.mainPanel.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
#endregion

		private void HandleMouseDown(object sender, MouseEventArgs e) {
			if (e.Button != MouseButtons.Right) return;
			// Only a result of 100 calls LoadFutures; any other answer does nothing.
			if (CheckBoxStateSetter.ShowMessageBox<string, string, string, IWin32Window, string, string>(
				SymbolManager2.Resources.NewSecurities.Common.MessageCaption(),
				SymbolManager2.Resources.NewSecurities.Common.MessageText(),
				new string[] { SymbolManager2.Resources.Forms.Common.FirstOption(), SymbolManager2.Resources.Forms.Common.SecondOption() },
				null,
				ParameterNames.GetText(1, 376851407, null),
				ParameterNames.GetText(8, 376851398, null),
				false,
				ParameterNames.GetText(5, 376851403, null),
				310, 275) == 100) {
				LoadFutures(null, null);
			}
		}
	}
}
