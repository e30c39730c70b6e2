using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

using beeUI;

namespace SymbolManager2.Forms
{
    partial class FrmConnectDataFeed
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConnectDataFeed));
            this.mainTable = new beeTableLayoutPanel();
            this._Panel_DataFeed = new Panel();
            this.BT_LoginOffline = new ButtonX();
            this._BT_OpenConnection = new ButtonX();
            this.LB_DataFeed3 = new Label();
            this.LB_DataFeed2 = new Label();
            this.CB_StreamDataFeed = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.PanelActions = new PanelEx();
            this.mainTable.SuspendLayout();
            this.PanelActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTable
            // 
            this.mainTable.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mainTable, "mainTable");
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-5, rows 1-4)
            this.mainTable.ColumnCount = 6;
            this.mainTable.RowCount = 5;
            this.mainTable.Controls.Add(this._Panel_DataFeed, 1, 2);
            this.mainTable.Controls.Add(this.BT_LoginOffline, 4, 4);
            this.mainTable.Controls.Add(this._BT_OpenConnection, 2, 4);
            this.mainTable.Controls.Add(this.LB_DataFeed3, 1, 1);
            this.mainTable.Controls.Add(this.LB_DataFeed2, 2, 3);
            this.mainTable.Controls.Add(this.CB_StreamDataFeed, 2, 1);
            this.mainTable.Name = "mainTable";
            // 
            // _Panel_DataFeed
            // 
            this._Panel_DataFeed.BackColor = System.Drawing.Color.Transparent;
            this.mainTable.SetColumnSpan(this._Panel_DataFeed, 5);
            resources.ApplyResources(this._Panel_DataFeed, "_Panel_DataFeed");
            this._Panel_DataFeed.Name = "_Panel_DataFeed";
            // 
            // BT_LoginOffline
            // 
            this.BT_LoginOffline.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.mainTable.SetColumnSpan(this.BT_LoginOffline, 2);
            this.BT_LoginOffline.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BT_LoginOffline, "BT_LoginOffline");
            this.BT_LoginOffline.Name = "BT_LoginOffline";
            this.BT_LoginOffline.Style = eDotNetBarStyle.Metro;
            // 
            // _BT_OpenConnection
            // 
            this._BT_OpenConnection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.mainTable.SetColumnSpan(this._BT_OpenConnection, 2);
            resources.ApplyResources(this._BT_OpenConnection, "_BT_OpenConnection");
            this._BT_OpenConnection.Name = "_BT_OpenConnection";
            this._BT_OpenConnection.Style = eDotNetBarStyle.Metro;
            this._BT_OpenConnection.Click += new System.EventHandler(this._BT_OpenConnection_Click);
            // 
            // LB_DataFeed3
            // 
            resources.ApplyResources(this.LB_DataFeed3, "LB_DataFeed3");
            this.LB_DataFeed3.Name = "LB_DataFeed3";
            // 
            // LB_DataFeed2
            // 
            resources.ApplyResources(this.LB_DataFeed2, "LB_DataFeed2");
            this.mainTable.SetColumnSpan(this.LB_DataFeed2, 4);
            this.LB_DataFeed2.Name = "LB_DataFeed2";
            // 
            // CB_StreamDataFeed
            // 
            this.mainTable.SetColumnSpan(this.CB_StreamDataFeed, 4);
            this.CB_StreamDataFeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_StreamDataFeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.CB_StreamDataFeed.FormattingEnabled = true;
            resources.ApplyResources(this.CB_StreamDataFeed, "CB_StreamDataFeed");
            this.CB_StreamDataFeed.Name = "CB_StreamDataFeed";
            this.CB_StreamDataFeed.Style = eDotNetBarStyle.Metro;
            this.CB_StreamDataFeed.SelectedIndexChanged += new System.EventHandler(this._CBStreamDataFeed_SelectedIndexChanged);
            // 
            // PanelActions
            // 
            this.PanelActions.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelActions.ColorSchemeStyle = eDotNetBarStyle.Metro;
            this.PanelActions.Controls.Add(this.mainTable);
            this.PanelActions.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.PanelActions, "PanelActions");
            this.PanelActions.Name = "PanelActions";
            this.PanelActions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelActions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelActions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelActions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelActions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelActions.Style.GradientAngle = 90;
            // 
            // FrmConnectDataFeed
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.PanelActions);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConnectDataFeed";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += _ID_ConnectDataFeed_Shown;
            this.mainTable.ResumeLayout(false);
            this.mainTable.PerformLayout();
            this.PanelActions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private beeTableLayoutPanel mainTable;
        private Panel _Panel_DataFeed;
        private ButtonX BT_LoginOffline;
        private ButtonX _BT_OpenConnection;
        private Label LB_DataFeed3;
        private Label LB_DataFeed2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx CB_StreamDataFeed;
        private PanelEx PanelActions;
    }
}
