using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using SymbolManager2.Resources.Forms;
using Label = System.Windows.Forms.Label;

namespace ComboEditing
{
    internal sealed partial class RecordEditForm : MetroForm
    {

        #region members

        ///<summary>
        /// ID of the edited record
        ///</summary>
        private int _RecordID = -1;
        public int RecordId { get { return _RecordID; } }

        ///<summary>
        /// ID of the security the record belongs to
        ///</summary>
        private int _OriginalSecurityID = -1;

        ///<summary>
        /// Value of the list that is stored for the security
        ///</summary>
        private int _StoredComboValue = -1;

        ///<summary>
        /// Only the list value can be changed
        ///</summary>
        private bool _UpdateMode;
        #endregion

        #region controls

        private System.ComponentModel.IContainer components = null;
        private PanelEx Panel;
        private Label LblLocalSymbol;
        private Label LblCurrency;
        private ButtonX CmdSave;
        private ButtonX buttonX2;
        private TextBoxX txtCurrencyCode;
        private ComboBoxEx Currencies;
        private beeUI.beeTableLayoutPanel TableLayoutPanel1;
        #endregion

        #region Cleanup

        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) if (components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Generated Code

        ///<summary>Method for Designer.</summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordEditForm));
            this.Panel = new DevComponents.DotNetBar.PanelEx();
            this.TableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.LblLocalSymbol = new System.Windows.Forms.Label();
            this.LblCurrency = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtCurrencyCode = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.Currencies = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.CmdSave = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.Panel.SuspendLayout();
            this.TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.CanvasColor = System.Drawing.Color.Empty;
            this.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Panel.Controls.Add(this.TableLayoutPanel1);
            this.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.Panel, "Panel");
            this.Panel.Name = "Panel";
            this.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Panel.Style.GradientAngle = 90;
            // 
            // TableLayoutPanel1
            // 
            resources.ApplyResources(this.TableLayoutPanel1, "TableLayoutPanel1");
            this.TableLayoutPanel1.Controls.Add(this.LblLocalSymbol, 1, 1);
            this.TableLayoutPanel1.Controls.Add(this.LblCurrency, 1, 2);
            this.TableLayoutPanel1.Controls.Add(this.Label2, 1, 3);
            this.TableLayoutPanel1.Controls.Add(this.txtCurrencyCode, 2, 2);
            this.TableLayoutPanel1.Controls.Add(this.Currencies, 2, 3);
            this.TableLayoutPanel1.Controls.Add(this.CmdSave, 2, 5);
            this.TableLayoutPanel1.Controls.Add(this.buttonX2, 3, 5);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            // 
            // LblLocalSymbol
            // 
            resources.ApplyResources(this.LblLocalSymbol, "LblLocalSymbol");
            this.TableLayoutPanel1.SetColumnSpan(this.LblLocalSymbol, 3);
            this.LblLocalSymbol.Name = "LblLocalSymbol";
            // 
            // LblCurrency
            // 
            resources.ApplyResources(this.LblCurrency, "LblCurrency");
            this.LblCurrency.Name = "LblCurrency";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // txtCurrencyCode
            // 
            // 
            // 
            // 
            this.txtCurrencyCode.Border.Class = "TextBoxBorder";
            this.txtCurrencyCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayoutPanel1.SetColumnSpan(this.txtCurrencyCode, 2);
            resources.ApplyResources(this.txtCurrencyCode, "txtCurrencyCode");
            this.txtCurrencyCode.Name = "txtCurrencyCode";
            this.txtCurrencyCode.PreventEnterBeep = true;
            // 
            // Currencies
            // 
            this.TableLayoutPanel1.SetColumnSpan(this.Currencies, 2);
            this.Currencies.DisplayMember = "Name";
            resources.ApplyResources(this.Currencies, "Currencies");
            this.Currencies.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Currencies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Currencies.FormattingEnabled = true;
            this.Currencies.Name = "Currencies";
            this.Currencies.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CmdSave
            // 
            this.CmdSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.CmdSave, "CmdSave");
            this.CmdSave.Name = "CmdSave";
            this.CmdSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CmdSave.Click += new System.EventHandler(this.CmdSave_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FrmNewSecurityOffMarket
            // 
            resources.ApplyResources(this, FormLegend.DecodeString(7, 14L, null, 539264712));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNewSecurityOffMarket";
            this.Panel.ResumeLayout(false);
            this.TableLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Label Label2;

    }
}
