/*
 * A WinForms user control that lets the user edit broker order parameters for a strategy, using an
 * editor control supplied by the data feed behind the current symbol selection. The constructor
 * builds the designer layout, looks up the data feed for the selection, docks the feed's
 * order-parameters control inside the inner panel and fills it from the selection's stored broker
 * parameters. RefreshStrategySettings later reads the edited values back into SymbolSelection,
 * derives the order type from them, and may show a task message. SymbolSelection and
 * StrategySettings are public fields shared between these two steps, so the constructor must run
 * before any refresh. Two static helpers wrap a data-feed lookup and a menu item's drop-down
 * items.
 */
using beeUI;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DataFeed;
using calneVo;

namespace App.Charting
{
    internal sealed partial class StrategyOrderPanel : System.Windows.Forms.UserControl
    {
        #region "定义变量"
        private bool option;
        public DataFeed.SymbolSelection SymbolSelection;
        public calneVo.StrategySettings StrategySettings;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label infoLabel;
        private DevComponents.DotNetBar.PanelEx backgroundPanel;
        private System.Windows.Forms.Panel parametersPanel;
        private beeUI.beeTableLayoutPanel mainLayout;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel;
        private System.Windows.Forms.TableLayoutPanel innerLayout;
        private DataFeed.StrategyOrderParameters orderParameters;

        #endregion

        public StrategyOrderPanel(calneVo.StrategySettings strategySettings, DataFeed.SymbolSelection symbolSelection, bool flag)
        {
            // InitializeComponent must run first, because parametersPanel has to exist before the
            // feed's control is added to it.
            InitializeComponent();

            SymbolSelection = symbolSelection;
            DataFeed.IDataFeed dataFeed = DataFeed.AvailableDataFeeds.GetBySymbolSelection(symbolSelection);
            // A feed may return no control; the panel then stays empty and HasOrderParameters
            // reports false.
            orderParameters = dataFeed.GetStrategyOrderParametersControl();
            if (orderParameters != null)
            {
                parametersPanel.Controls.Add(orderParameters);
                orderParameters.Dock = System.Windows.Forms.DockStyle.Fill;
                // The control is filled from stored parameters only when a selection was passed
                // in; otherwise it keeps its own defaults.
                if (SymbolSelection != null) ChartSeriesStyle.ShowParameters2(orderParameters, SymbolSelection.BrokerOrderParameters, 715, 670);
            }

            this.StrategySettings = strategySettings;
            option = flag;
            // These assignments run after the designer code, so they override any colours applied
            // from resources there.
            this.mainLayout.BackColor = Color.Transparent;
            this.innerLayout.BackColor = Color.Transparent;
            this.groupPanel.BackColor = Color.Transparent;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool HasOrderParameters()
        {
            return orderParameters != null;
        }

        /// <summary>
        /// Returns null when no settings were given; otherwise it returns the same StrategySettings
        /// instance after writing the control's values into SymbolSelection.
        /// </summary>
        calneVo.StrategySettings BuildStrategySettings()
        {
            if (StrategySettings == null) return null;

            var parameters = orderParameters;
            if (parameters != null)
            {
                SymbolSelection.BrokerOrderParameters = ObjectPropertiesDialog.GetBrokerOrderParameters(orderParameters, '͊', 841);
                // The order type is derived from the parameters read on the line above, so these
                // two lines must stay in this order.
                SymbolSelection.OrderType = miraFen.Resources.frmStrategySettings.GetOrderTypeIndex(SymbolSelection.BrokerOrderParameters, 964, 'Σ');
            }
            // This check also runs when there is no control, using whatever broker parameters the
            // selection already held.
            if (SymbolSelection.BrokerOrderParameters != null && SymbolSelection.BrokerOrderParameters.DontAskOrderConfirmation)
            {
                beeUI.beeDialogs.ShowTaskMessage(miraFen.Resources.frmStrategySettings.GetParameterText(), miraFen.Resources.frmStrategySettings.GetChartText(), true, null);
            }

            return StrategySettings;
        }

        public void RefreshStrategySettings()
        {
            // A null StrategySettings stays null here, because BuildStrategySettings returns null
            // in that case.
            StrategySettings = BuildStrategySettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyOrderPanel));
            this.infoLabel = new System.Windows.Forms.Label();
            this.backgroundPanel = new DevComponents.DotNetBar.PanelEx();
            this.mainLayout = new beeUI.beeTableLayoutPanel();
            this.groupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.innerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.parametersPanel = new System.Windows.Forms.Panel();
            this.backgroundPanel.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.groupPanel.SuspendLayout();
            this.innerLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoLabel
            // 
            resources.ApplyResources(this.infoLabel, "Ⴍ");
            this.infoLabel.BackColor = System.Drawing.SystemColors.Control;
            this.infoLabel.Name = "Ⴍ";
            // 
            // backgroundPanel
            // 
            resources.ApplyResources(this.backgroundPanel, "Ⴈ");
            this.backgroundPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.backgroundPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.backgroundPanel.Controls.Add(this.mainLayout);
            this.backgroundPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.backgroundPanel.Name = "Ⴈ";
            this.backgroundPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.backgroundPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.backgroundPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.backgroundPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.backgroundPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.backgroundPanel.Style.GradientAngle = 90;
            // 
            // mainLayout
            // 
            resources.ApplyResources(this.mainLayout, "ႠႰ");
            this.mainLayout.Controls.Add(this.groupPanel, 1, 1);
            this.mainLayout.Name = "ႠႰ";
            // 
            // groupPanel
            // 
            resources.ApplyResources(this.groupPanel, "fp.Ⴍ");
            this.groupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel.Controls.Add(this.innerLayout);
            this.groupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel.Name = "fp.Ⴍ";
            // 
            // 
            // 
            this.groupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel.Style.BackColorGradientAngle = 90;
            this.groupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderBottomWidth = 1;
            this.groupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderLeftWidth = 1;
            this.groupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderRightWidth = 1;
            this.groupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderTopWidth = 1;
            this.groupPanel.Style.CornerDiameter = 4;
            this.groupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // innerLayout
            // 
            resources.ApplyResources(this.innerLayout, "fp.Ⴐ");
            this.innerLayout.BackColor = System.Drawing.Color.Transparent;
            this.innerLayout.Controls.Add(this.infoLabel, 1, 2);
            this.innerLayout.Controls.Add(this.parametersPanel, 1, 1);
            this.innerLayout.Name = "fp.Ⴐ";
            // 
            // parametersPanel
            // 
            resources.ApplyResources(this.parametersPanel, "Ⴜ");
            this.parametersPanel.Name = "Ⴜ";
            // 
            // StrategyOrderPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.backgroundPanel);
            this.Name = "ႠႳႳ";
            this.backgroundPanel.ResumeLayout(false);
            this.mainLayout.ResumeLayout(false);
            this.groupPanel.ResumeLayout(false);
            this.innerLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A plain holder for one change handler and several panel references, all left null by the
        /// empty constructor.
        /// </summary>
        internal sealed class PanelRefs
        {
            internal System.EventHandler changeHandler;
            internal DevComponents.DotNetBar.SuperTabControlPanel tabPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel secondTabPanel;
            internal DevComponents.DotNetBar.PanelEx leftPanel;
            internal DevComponents.DotNetBar.PanelEx rightPanel;
            internal DevComponents.DotNetBar.PanelEx bottomPanel;

            internal PanelRefs()
            {
            }
        }

        internal static DataFeed.IDataFeed FindDataFeed<T0>(T0 symbol, int key1, int key2) where T0 : DataFeed.SymbolSelection
        {
            // key1 and key2 are not used, so this gives the same result as calling
            // GetBySymbolSelection directly.
            return DataFeed.AvailableDataFeeds.GetBySymbolSelection(symbol);
        }

        internal static System.Windows.Forms.ToolStripItemCollection GetDropDownItems<T0>(T0 item, int key1, int key2) where T0 : System.Windows.Forms.ToolStripDropDownItem
        {
            // Returns the item's own collection, so adding or removing entries through it changes
            // the menu.
            return item.DropDownItems;
        }
    }
}
