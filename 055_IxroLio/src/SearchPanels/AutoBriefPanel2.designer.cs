using System.Drawing;
using System.Windows.Forms;
using static IxroLio.Search.UI.Properties.Resources;

namespace SearchPanels;

partial class AutoBriefPanel2
{
    private AutoBriefPanel.ContainerHolder db = new();

    protected override void Dispose(bool disposing)
    {
        if (disposing && db.container != null)
            db.container.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private DevComponents.DotNetBar.Controls.ComboBoxEx _cbComponent;
    private DevComponents.DotNetBar.ButtonX _btnSelectSecurity;
    private Label _lblSecurityName;

    private void InitializeComponent()
    {
		db.layoutPanel = new beeUI.beeTableLayoutPanel();
		_cbComponent = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		_btnSelectSecurity = new DevComponents.DotNetBar.ButtonX();
		_lblSecurityName = new ();
		db.layoutPanel.SuspendLayout();
		SuspendLayout();
		// 
		// _tlpRoot
		// 
		db.layoutPanel.ColumnCount = 3;
		db.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
		db.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
		db.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		db.layoutPanel.Controls.Add(_cbComponent, 0, 0);
		db.layoutPanel.Controls.Add(_btnSelectSecurity, 1, 0);
		db.layoutPanel.Controls.Add(_lblSecurityName, 2, 0);
		db.layoutPanel.Dock = DockStyle.Fill;
		db.layoutPanel.Location = new Point(0, 0);
		db.layoutPanel.Name = "_tlpRoot";
		db.layoutPanel.RowCount = 1;
		db.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		db.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
		db.layoutPanel.Size = new Size(766, 30);
		db.layoutPanel.TabIndex = 0;
		// 
		// _cbComponent
		// 
		_cbComponent.Dock = DockStyle.Fill;
		_cbComponent.DrawMode = DrawMode.OwnerDrawFixed;
		_cbComponent.DropDownStyle = ComboBoxStyle.DropDownList;
		_cbComponent.FormattingEnabled = true;
		_cbComponent.ItemHeight = 17;
		_cbComponent.Location = new Point(3, 3);
		_cbComponent.Name = "_cbComponent";
		_cbComponent.Size = new Size(94, 23);
		_cbComponent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		_cbComponent.TabIndex = 0;
		// 
		// _btnSelectSecurity
		// 
		_btnSelectSecurity.AccessibleRole = AccessibleRole.PushButton;
		_btnSelectSecurity.Dock = DockStyle.Fill;
		_btnSelectSecurity.Location = new Point(103, 3);
		_btnSelectSecurity.Name = "_btnSelectSecurity";
		_btnSelectSecurity.Size = new Size(94, 24);
		_btnSelectSecurity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		_btnSelectSecurity.TabIndex = 1;
		_btnSelectSecurity.Text = Keys.SelectSecurity;
		// 
		// _lblSecurityName
		// 
		_lblSecurityName.AutoSize = true;
		_lblSecurityName.Dock = DockStyle.Fill;
		_lblSecurityName.Location = new Point(203, 0);
		_lblSecurityName.Name = "_lblSecurityName";
		_lblSecurityName.Size = new Size(560, 30);
		_lblSecurityName.TabIndex = 2;
		_lblSecurityName.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// CtlAutoBriefComponent
		// 
		AutoScaleDimensions = new SizeF(7F, 14F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(db.layoutPanel);
		Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
		Margin = new Padding(0);
		Name = "CtlAutoBriefComponent";
		Size = new Size(766, 30);
		db.layoutPanel.ResumeLayout(false);
		db.layoutPanel.PerformLayout();
		ResumeLayout(false);
	}

    #endregion
}
