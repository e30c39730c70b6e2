using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace DataFeed

{
	partial class CtlGenericEditOrder
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region .NET Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlGenericEditOrder));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.tlpSubmitCancel = new beeUI.beeTableLayoutPanel();
			this.labelSide = new System.Windows.Forms.Label();
			this.labelPrice = new System.Windows.Forms.Label();
			this.lblSide = new System.Windows.Forms.Label();
			this.labelAmount = new System.Windows.Forms.Label();
			this.lblOrderAmount = new System.Windows.Forms.Label();
			this.lblAmountInfo = new System.Windows.Forms.Label();
			this.txPrice = new DataFeedUI.TextBoxPriceControl();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelTitleRight = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.btnSubmit = new DevComponents.DotNetBar.ButtonX();
			this.numQuantity = new beeUI.beeDoubleInput();
			this.lblPriceText = new DevComponents.DotNetBar.LabelX();
			this.labelOrderType = new System.Windows.Forms.Label();
			this.cmbOrderType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.timerTick = new System.Windows.Forms.Timer(this.components);
			this.panelEx1.SuspendLayout();
			this.tlpSubmitCancel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numQuantity)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tlpSubmitCancel);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// tlpSubmitCancel
			// 
			this.tlpSubmitCancel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tlpSubmitCancel, "tlpSubmitCancel");
			this.tlpSubmitCancel.Controls.Add(this.labelSide, 1, 2);
			this.tlpSubmitCancel.Controls.Add(this.labelPrice, 1, 3);
			this.tlpSubmitCancel.Controls.Add(this.lblSide, 3, 2);
			this.tlpSubmitCancel.Controls.Add(this.labelAmount, 1, 5);
			this.tlpSubmitCancel.Controls.Add(this.lblOrderAmount, 2, 5);
			this.tlpSubmitCancel.Controls.Add(this.lblAmountInfo, 3, 5);
			this.tlpSubmitCancel.Controls.Add(this.txPrice, 2, 3);
			this.tlpSubmitCancel.Controls.Add(this.labelTitle, 2, 1);
			this.tlpSubmitCancel.Controls.Add(this.labelTitleRight, 3, 1);
			this.tlpSubmitCancel.Controls.Add(this.tableLayoutPanel1, 1, 8);
			this.tlpSubmitCancel.Controls.Add(this.numQuantity, 2, 2);
			this.tlpSubmitCancel.Controls.Add(this.lblPriceText, 3, 3);
			this.tlpSubmitCancel.Controls.Add(this.labelOrderType, 1, 4);
			this.tlpSubmitCancel.Controls.Add(this.cmbOrderType, 2, 4);
			this.tlpSubmitCancel.Name = "tlpSubmitCancel";
			// 
			// labelSide
			// 
			resources.ApplyResources(this.labelSide, "labelSide");
			this.labelSide.Name = "labelSide";
			// 
			// labelPrice
			// 
			resources.ApplyResources(this.labelPrice, "labelPrice");
			this.labelPrice.Name = "labelPrice";
			// 
			// lblSide
			// 
			resources.ApplyResources(this.lblSide, "lblSide");
			this.lblSide.Name = "lblSide";
			// 
			// labelAmount
			// 
			resources.ApplyResources(this.labelAmount, "labelAmount");
			this.labelAmount.Name = "labelAmount";
			this.tlpSubmitCancel.SetRowSpan(this.labelAmount, 3);
			// 
			// lblOrderAmount
			// 
			resources.ApplyResources(this.lblOrderAmount, "lblOrderAmount");
			this.lblOrderAmount.Name = "lblOrderAmount";
			this.tlpSubmitCancel.SetRowSpan(this.lblOrderAmount, 3);
			// 
			// lblAmountInfo
			// 
			resources.ApplyResources(this.lblAmountInfo, "lblAmountInfo");
			this.lblAmountInfo.Name = "lblAmountInfo";
			this.tlpSubmitCancel.SetRowSpan(this.lblAmountInfo, 3);
			// 
			// txPrice
			// 
			// 
			// 
			// 
			this.txPrice.Border.Class = "TextBoxBorder";
			this.txPrice.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.txPrice, "txPrice");
			this.txPrice.Name = "txPrice";
			this.txPrice.PreventEnterBeep = true;
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			// 
			// labelTitleRight
			// 
			resources.ApplyResources(this.labelTitleRight, "labelTitleRight");
			this.labelTitleRight.Name = "labelTitleRight";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tlpSubmitCancel.SetColumnSpan(this.tableLayoutPanel1, 3);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnSubmit, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnSubmit
			// 
			this.btnSubmit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnSubmit, "btnSubmit");
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// numQuantity
			// 
			this.numQuantity.AllowEmptyState = false;
			this.numQuantity.AutoSetDisplayFormat = true;
			this.numQuantity.AutoSetIncrement = false;
			// 
			// 
			// 
			this.numQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			this.numQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.numQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.numQuantity.DisplayFormat = "0";
			resources.ApplyResources(this.numQuantity, "numQuantity");
			this.numQuantity.Increment = 1D;
			this.numQuantity.Name = "numQuantity";
			this.numQuantity.ShowUpDown = true;
			this.numQuantity.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// lblPriceText
			// 
			// 
			// 
			// 
			this.lblPriceText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblPriceText, "lblPriceText");
			this.lblPriceText.Name = "lblPriceText";
			this.lblPriceText.PaddingRight = 5;
			this.lblPriceText.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// labelOrderType
			// 
			resources.ApplyResources(this.labelOrderType, "labelOrderType");
			this.labelOrderType.Name = "labelOrderType";
			// 
			// cmbOrderType
			// 
			this.cmbOrderType.DisplayMember = "Name";
			resources.ApplyResources(this.cmbOrderType, "cmbOrderType");
			this.cmbOrderType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOrderType.FormattingEnabled = true;
			this.cmbOrderType.Name = "cmbOrderType";
			this.cmbOrderType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// timerTick
			// 
			this.timerTick.Enabled = true;
			// 
			// CtlGenericEditOrder
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.Name = "CtlGenericEditOrder";
			this.panelEx1.ResumeLayout(false);
			this.tlpSubmitCancel.ResumeLayout(false);
			this.tlpSubmitCancel.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numQuantity)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tlpSubmitCancel;
        private System.Windows.Forms.Label labelSide;
        private System.Windows.Forms.Label labelPrice;
        private System.Windows.Forms.Label lblSide;
        private System.Windows.Forms.Label labelAmount;
        private System.Windows.Forms.Label lblOrderAmount;
        private System.Windows.Forms.Label lblAmountInfo;
        private DataFeedUI.TextBoxPriceControl txPrice;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelTitleRight;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private ButtonX btnCancel;
        private ButtonX btnSubmit;
        private beeUI.beeDoubleInput numQuantity;
        private LabelX lblPriceText;
        private System.Windows.Forms.Label labelOrderType;
        private ComboBoxEx cmbOrderType;
        private System.Windows.Forms.Timer timerTick;
    }
}
