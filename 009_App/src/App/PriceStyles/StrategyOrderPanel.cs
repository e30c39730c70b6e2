/*
 * A user control that hosts an order-parameters editor supplied by a data feed and writes the
 * edited values back to the symbol selection. The constructor builds the layout, gets the editor
 * from the feed found for the selection, docks it into the container panel and loads the
 * selection's current broker order parameters into it. RefreshSettings later reads the edited
 * parameters back into the selection and copies their order type. It may show a task message when
 * those parameters say not to ask for order confirmation.
 */
namespace App.PriceStyles
{
    using calneVo;
    using miraFen;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal sealed class StrategyOrderPanel : UserControl
    {
        public SymbolSelection Selection;
        public StrategySettings Settings;
        private GroupPanel groupSimulationMode;
        private LineOnCloseSettingsForm.ControlBag controls = new LineOnCloseSettingsForm.ControlBag();

        public StrategyOrderPanel(StrategySettings settings, SymbolSelection selection, bool initialized)
        {
            this.InitializeComponent();
            this.Selection = selection;
            object dataFeed = ChartGroupDialog.FindDataFeed(selection, '\u0208', 571);
            object orderControl = ((IDataFeed)dataFeed).GetStrategyOrderParametersControl();
            // The cast gives null when the feed returns a control of another type; then no editor
            // is added and HasOrderParameters reports false.
            this.controls.orderParameters = orderControl as StrategyOrderParameters;
            if (this.controls.orderParameters != null)
            {
                this.controls.panel.Controls.Add(this.controls.orderParameters);
                this.controls.orderParameters.Dock = DockStyle.Fill;
                if (this.Selection != null)
                {
                    this.controls.orderParameters.SetBrokerOrderParameter(this.Selection.BrokerOrderParameters);
                }
            }
            this.Settings = settings;
            this.controls.initialized = initialized;
            this.controls.tableLayout.BackColor = Color.Transparent;
            this.controls.mainTable.BackColor = Color.Transparent;
            this.groupSimulationMode.BackColor = Color.Transparent;
        }

        [SpecialName]
        public bool HasOrderParameters()
        {
            return (this.controls.orderParameters != null);
        }

        private StrategySettings CollectSettings()
        {
            if (this.Settings == null)
            {
                return null;
            }
            // Parameters are read back only when there is both an editor and a selection;
            // OrderType is copied from them so the two stay in step.
            if (this.controls.orderParameters != null && this.Selection != null)
            {
                this.Selection.BrokerOrderParameters = this.controls.orderParameters.GetBrokerOrderParameters();
                this.Selection.OrderType = this.Selection.BrokerOrderParameters.OrderType;
            }
            if (this.Selection != null && this.Selection.BrokerOrderParameters != null && this.Selection.BrokerOrderParameters.DontAskOrderConfirmation)
            {
                beeDialogs.ShowTaskMessage(Resources.frmStrategySettings.ႷႰ(), Resources.frmStrategySettings.ႷႭ(), true, null);
            }
            return this.Settings;
        }

        public void RefreshSettings()
        {
            // Settings stays the same object, or stays null, because CollectSettings returns the
            // field itself.
            this.Settings = this.CollectSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.controls.components != null)
            {
                this.controls.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the nested controls are built and resumed at the end, so sizes
        /// and docking from resources are applied in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategyOrderPanel));
            this.controls.titleLabel = new Label();
            this.controls.colorPicker = new PanelEx();
            this.controls.tableLayout = new beeTableLayoutPanel();
            this.groupSimulationMode = new GroupPanel();
            this.controls.mainTable = new System.Windows.Forms.TableLayoutPanel();
            this.controls.panel = new System.Windows.Forms.Panel();
            this.controls.colorPicker.SuspendLayout();
            this.controls.tableLayout.SuspendLayout();
            this.groupSimulationMode.SuspendLayout();
            this.controls.mainTable.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.controls.titleLabel, "lblOrderType");
            this.controls.titleLabel.ForeColor = Resources.frmStrategySettings.Ⴄ(676, 655);
            this.controls.titleLabel.Name = "lblOrderType";
            resources.ApplyResources(this.controls.colorPicker, "StrategySettingsPanel");
            this.controls.colorPicker.CanvasColor = SystemColors.Control;
            this.controls.colorPicker.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.controls.colorPicker.Controls.Add(this.controls.tableLayout);
            this.controls.colorPicker.DisabledBackColor = Color.Empty;
            this.controls.colorPicker.Name = "StrategySettingsPanel";
            this.controls.colorPicker.Style.Alignment = StringAlignment.Center;
            this.controls.colorPicker.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.controls.colorPicker.Style.Border = eBorderType.SingleLine;
            this.controls.colorPicker.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.controls.colorPicker.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.controls.colorPicker.Style.GradientAngle = 90;
            resources.ApplyResources(this.controls.tableLayout, "tblStrategySettings");
            this.controls.tableLayout.Controls.Add(this.groupSimulationMode, 1, 1);
            this.controls.tableLayout.Name = "tblStrategySettings";
            resources.ApplyResources(this.groupSimulationMode, "ctlGroupSimulationMode");
            this.groupSimulationMode.CanvasColor = SystemColors.Control;
            this.groupSimulationMode.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.groupSimulationMode.Controls.Add(this.controls.mainTable);
            this.groupSimulationMode.DisabledBackColor = Color.Empty;
            this.groupSimulationMode.Name = "ctlGroupSimulationMode";
            this.groupSimulationMode.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupSimulationMode.Style.BackColorGradientAngle = 90;
            this.groupSimulationMode.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupSimulationMode.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupSimulationMode.Style.BorderBottomWidth = 1;
            this.groupSimulationMode.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupSimulationMode.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupSimulationMode.Style.BorderLeftWidth = 1;
            this.groupSimulationMode.Style.BorderRight = eStyleBorderType.Solid;
            this.groupSimulationMode.Style.BorderRightWidth = 1;
            this.groupSimulationMode.Style.BorderTop = eStyleBorderType.Solid;
            this.groupSimulationMode.Style.BorderTopWidth = 1;
            this.groupSimulationMode.Style.CornerDiameter = 4;
            this.groupSimulationMode.Style.CornerType = eCornerType.Rounded;
            this.groupSimulationMode.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupSimulationMode.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupSimulationMode.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupSimulationMode.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupSimulationMode.StyleMouseOver.CornerType = eCornerType.Square;
            resources.ApplyResources(this.controls.mainTable, "tlpBrokerOrderParameters");
            this.controls.mainTable.BackColor = Color.Transparent;
            this.controls.mainTable.Controls.Add(this.controls.titleLabel, 1, 2);
            this.controls.mainTable.Controls.Add(this.controls.panel, 1, 1);
            this.controls.mainTable.Name = "tlpBrokerOrderParameters";
            resources.ApplyResources(this.controls.panel, "pnlOrderParametersContainer");
            this.controls.panel.Name = "pnlOrderParametersContainer";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.controls.colorPicker);
            base.Name = "frmStrategySettings";
            this.controls.colorPicker.ResumeLayout(false);
            this.controls.tableLayout.ResumeLayout(false);
            this.groupSimulationMode.ResumeLayout(false);
            this.controls.mainTable.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
