using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataFeedUI;
using beeUI;

namespace App.Charting
{
    partial class OrderTicketControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(OrderTicketControl));
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblTradingClass = new System.Windows.Forms.Label();
            this.tlbCallPut = new System.Windows.Forms.Label();
            this.priceInput = new DataFeedUI.TextBoxPriceControl();
            this.btnSendOrder = new DevComponents.DotNetBar.ButtonX();
            this._ChartOrderParams = new DevComponents.DotNetBar.ButtonX();
            this._C_QUANTITY = new beeUI.beeDoubleInput();
            this.panelEx6.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._C_QUANTITY)).BeginInit();
            this.SuspendLayout();
            // panelEx6 
            this.panelEx6.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx6.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx6.Controls.Add(this.tableLayoutPanel1);
            this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources((object) this.panelEx6, "panelEx6");
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            // tableLayoutPanel1 
            resources.ApplyResources((object) this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblTradingClass, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlbCallPut, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.priceInput, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSendOrder, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._ChartOrderParams, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this._C_QUANTITY, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // lblTradingClass 
            resources.ApplyResources((object) this.lblTradingClass, "lblTradingClass");
            this.lblTradingClass.Name = "lblTradingClass";
            // tlbCallPut 
            resources.ApplyResources((object) this.tlbCallPut, "lblCallPut");
            this.tlbCallPut.Name = "lblCallPut";
            // priceInput 
            this.priceInput.Border.Class = "TextBoxBorder";
            this.priceInput.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources((object) this.priceInput, "tbControl1");
            this.priceInput.Name = "_C";
            this.priceInput.PreventEnterBeep = true;
            // btnSendOrder 
            this.btnSendOrder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSendOrder.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources((object) this.btnSendOrder, "_VATo");
            this.btnSendOrder.Name = "_VATo";
            this.btnSendOrder.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnSendOrder.Click += new System.EventHandler(this.OnSendClick);
            // _ChartOrderParams
            this._ChartOrderParams.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources((object) this._ChartOrderParams, "_ChartOrderParams");
            this._ChartOrderParams.Name = "_ChartOrderParams";
            this._ChartOrderParams.Style = eDotNetBarStyle.StyleManagerControlled;
            this._ChartOrderParams.Click += new System.EventHandler(this.OnCancelClick);
            // _C_QUANTITY
            this._C_QUANTITY.AllowEmptyState = false;
            this._C_QUANTITY.AutoSetDisplayFormat = true;
            this._C_QUANTITY.AutoSetIncrement = false;
            this._C_QUANTITY.BackgroundStyle.Class = "DateTimeInputBackground";
            this._C_QUANTITY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._C_QUANTITY.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this._C_QUANTITY.DisplayFormat = "0.####################";
            resources.ApplyResources((object) this._C_QUANTITY, "_C_QUANTITY");
            this._C_QUANTITY.Increment = 1D;
            this._C_QUANTITY.MinValue = 0D;
            this._C_QUANTITY.Name = "_C_QUANTITY";
            this._C_QUANTITY.ShowUpDown = true;
            this._C_QUANTITY.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // OrderTicketControl
            resources.ApplyResources((object) this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx6);
            this.DoubleBuffered = true;
            this.Name = "ucControl1";
            this.panelEx6.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._C_QUANTITY)).EndInit();
            this.ResumeLayout(false);
        }

        private PanelEx panelEx6;
        private beeTableLayoutPanel tableLayoutPanel1;
        private Label lblTradingClass;
        private Label tlbCallPut;
        private TextBoxPriceControl priceInput;
        private ButtonX btnSendOrder;
        private ButtonX _ChartOrderParams;
        private beeDoubleInput _C_QUANTITY;
    }
}
