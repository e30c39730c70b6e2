/*
 * Hosts an order-parameter editor supplied by the symbol's data feed inside a styled group panel,
 * and copies its values back into the symbol selection when settings are applied. The constructor
 * loads the selection's broker order parameters into that editor. ApplySettings runs
 * BuildSettings, which writes the editor's values and the derived order type into Selection and
 * shows a message when order confirmation is switched off.
 */
using DataFeed;
using System.Windows.Forms;
using System.Drawing;
using calneVo;
using beeUI;

namespace App.ChartSettings
{
    sealed class ControlBaseHelpers : System.Windows.Forms.UserControl
    {
        readonly StrategyOrderParameters orderParameters;

        bool allowOrders;

        public SymbolSelection Selection;
        public StrategySettings Settings;

        public ControlBaseHelpers(StrategySettings settings, SymbolSelection selection, bool allow)
        {
            // Must run first, because panelOrderParam and the other child controls are only
            // created inside InitializeComponent.
            InitializeComponent();

            Selection = selection;
            // A feed can return null here, and then no editor is hosted and HasOrderParameters
            // reports false.
            orderParameters = (selection.DataFeed as IDataFeed).GetStrategyOrderParametersControl();
            if (orderParameters != null)
            {
                panelOrderParam.Controls.Add(orderParameters);
                orderParameters.Dock = DockStyle.Fill;
                if (Selection != null)
                {
                    orderParameters.LoadParameters(Selection.BrokerOrderParameters);
                }
            }
            Settings = settings;
            allowOrders = allow;
            tableLayoutPanel.BackColor = Color.Transparent;
            table1.BackColor = Color.Transparent;
            gpStrategySettings.BackColor = Color.Transparent;

        }

        public bool HasOrderParameters() => orderParameters != null;

        /// <summary>
        /// Gives back the same Settings instance, or null when Settings is null, in which case
        /// Selection is left untouched.
        /// </summary>
        StrategySettings BuildSettings()
        {
            if (Settings == null)
            {
                return null;
            }
            if (orderParameters != null)
            {
                Selection.BrokerOrderParameters = orderParameters.GetParameters();
                // The order type is taken from the parameters just read, so it always matches the
                // editor's current state.
                Selection.OrderType = Selection.BrokerOrderParameters.GetOrderType();
            }

            if (Selection.BrokerOrderParameters != null)
            {
                if (Selection.BrokerOrderParameters.DontAskOrderConfirmation)
                {
                    beeDialogs.ShowTaskMessage(miraFen.Resources.frmStrategySettings.ႨႨ(), miraFen.Resources.frmStrategySettings.ႨႤ(), true, null);

                }

            }
            return Settings;


        }

        public void ApplySettings()
        {
            // When Settings is null, it stays null.
            Settings = BuildSettings();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests the controls as PanelEx, then tableLayoutPanel, gpStrategySettings and table1,
        /// with the editor panel in row 1 and the message label in row 2.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlBaseHelpers));
            this.lblMessage = new System.Windows.Forms.Label();
            this.PanelEx = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.gpStrategySettings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.table1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelOrderParam = new System.Windows.Forms.Panel();
            this.PanelEx.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.gpStrategySettings.SuspendLayout();
            this.table1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Name = "lblMessage";
            // 
            // PanelEx
            // 
            resources.ApplyResources(this.PanelEx, "PanelEx");
            this.PanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx.Controls.Add(this.tableLayoutPanel);
            this.PanelEx.DisabledBackColor = System.Drawing.Color.Empty;
            this.PanelEx.Name = "PanelEx";
            this.PanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.gpStrategySettings, 1, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // gpStrategySettings
            // 
            resources.ApplyResources(this.gpStrategySettings, "gpStrategySettings");
            this.gpStrategySettings.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpStrategySettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpStrategySettings.Controls.Add(this.table1);
            this.gpStrategySettings.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpStrategySettings.Name = "gpStrategySettings";
            this.gpStrategySettings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpStrategySettings.Style.BackColorGradientAngle = 90;
            this.gpStrategySettings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpStrategySettings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpStrategySettings.Style.BorderBottomWidth = 1;
            this.gpStrategySettings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpStrategySettings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpStrategySettings.Style.BorderLeftWidth = 1;
            this.gpStrategySettings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpStrategySettings.Style.BorderRightWidth = 1;
            this.gpStrategySettings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpStrategySettings.Style.BorderTopWidth = 1;
            this.gpStrategySettings.Style.CornerDiameter = 4;
            this.gpStrategySettings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpStrategySettings.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpStrategySettings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpStrategySettings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpStrategySettings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpStrategySettings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // table1
            // 
            resources.ApplyResources(this.table1, "table1");
            this.table1.BackColor = System.Drawing.Color.Transparent;
            this.table1.Controls.Add(this.lblMessage, 1, 2);
            this.table1.Controls.Add(this.panelOrderParam, 1, 1);
            this.table1.Name = "table1";
            // 
            // panelOrderParam
            // 
            resources.ApplyResources(this.panelOrderParam, "panelOrderParam");
            this.panelOrderParam.Name = "panelOrderParam";
            // 
            // ctlStrategySettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelEx);
            this.Name = "ctlStrategySettings";
            this.PanelEx.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.gpStrategySettings.ResumeLayout(false);
            this.table1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        System.ComponentModel.IContainer components;
        System.Windows.Forms.Label lblMessage;
        DevComponents.DotNetBar.PanelEx PanelEx;
        DevComponents.DotNetBar.Controls.GroupPanel gpStrategySettings;
        System.Windows.Forms.TableLayoutPanel table1;
        System.Windows.Forms.Panel panelOrderParam;
        beeUI.beeTableLayoutPanel tableLayoutPanel;
    }
}
