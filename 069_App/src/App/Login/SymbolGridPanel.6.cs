/*
 * Builds a user control with a header strip of bordered legend panels, labels and a clickable
 * picture, above a body holding a grid, a check box and three buttons; the handlers below reload
 * symbols or raise categoryChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Login
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Layout is suspended while controls are placed by column and row in both table layouts,
        /// then resumed once so sizing runs a single time.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolGridPanel));
            var self = this;

            self.loginState.HeaderPanel = new PanelEx() as PanelEx;

            self = this;


            self.loginState.HeaderLayout = new beeUI.beeTableLayoutPanel() as beeUI.beeTableLayoutPanel;

            self = this;
            self.loginState.FirstLegendPanel = new Panel() as Panel;

            filterPanel = new Panel();

            self = this;

            self.loginState.FirstLegendLabel = new Label() as Label;

            self = this;

            self.loginState.SecondLegendLabel = new  Label() as Label;
            self = this;

            self.loginState.RefreshPicture = new  PictureBox() as PictureBox; self = this;

            self.loginState.ThirdLegendPanel = new  Panel() as Panel;

            titleLabel = new Label();
            self = this;

            self.loginState.FourthLegendPanel = new  Panel() as Panel;
            self = this;

            self.loginState.FourthLegendLabel = new  Label() as Label;

            self = this;

            self.loginState.BodyPanel = new  PanelEx() as PanelEx;
            self = this;

            self.loginState.BodyLayout = new  beeUI.beeTableLayoutPanel() as beeUI.beeTableLayoutPanel;

            filterCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();

            self = this;

            self.loginState.FirstButton = new DevComponents.DotNetBar.ButtonX() as DevComponents.DotNetBar.ButtonX;

            self = this;

            self.loginState.SecondButton = new  DevComponents.DotNetBar.ButtonX() as DevComponents.DotNetBar.ButtonX;

            actionButton = new DevComponents.DotNetBar.ButtonX();
            grid = new beeUI.beeSuperGrid();
            loginState.HeaderPanel.SuspendLayout();
            loginState.HeaderLayout.SuspendLayout();
            ((ISupportInitialize)loginState.RefreshPicture).BeginInit();
            loginState.BodyPanel.SuspendLayout();
            loginState.BodyLayout.SuspendLayout();
            SuspendLayout();
            loginState.HeaderPanel.CanvasColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            loginState.HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            loginState.HeaderPanel.Controls.Add(loginState.HeaderLayout);
            loginState.HeaderPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(loginState.HeaderPanel, System.Net.Sockets.SocketExtensions.DecodeString(2008820717, null, 4, typeof(CellValueWriter)));
            loginState.HeaderPanel.Name = System.Net.Sockets.SocketExtensions.DecodeString(2008820713, null, 0, typeof(ControlGuard));
            loginState.HeaderPanel.Style.Alignment = StringAlignment.Center;
            loginState.HeaderPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            loginState.HeaderPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            loginState.HeaderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            loginState.HeaderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            loginState.HeaderPanel.Style.GradientAngle = 90;
            loginState.HeaderLayout.BackColor = Color.Empty;
            resources.ApplyResources(loginState.HeaderLayout, ControlGuard.DecodeString(28, 4, null, 964494578));
            loginState.HeaderLayout.Controls.Add(loginState.FirstLegendPanel, 2, 0);
            loginState.HeaderLayout.Controls.Add(filterPanel, 4, 0);
            loginState.HeaderLayout.Controls.Add(loginState.FirstLegendLabel, 3, 0);
            loginState.HeaderLayout.Controls.Add(loginState.SecondLegendLabel, 5, 0);
            loginState.HeaderLayout.Controls.Add(loginState.RefreshPicture, 11, 0);
            loginState.HeaderLayout.Controls.Add(loginState.ThirdLegendPanel, 6, 0);
            loginState.HeaderLayout.Controls.Add(titleLabel, 7, 0);
            loginState.HeaderLayout.Controls.Add(loginState.FourthLegendPanel, 8, 0);
            loginState.HeaderLayout.Controls.Add(loginState.FourthLegendLabel, 9, 0);
            loginState.HeaderLayout.Name = ControlGuard.DecodeString(8, 6, null, 964494576);
            loginState.FirstLegendPanel.BackColor = ControlGuard.GetPanelColor(624, 'ɫ');
            loginState.FirstLegendPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(loginState.FirstLegendPanel, System.Net.Sockets.SocketExtensions.DecodeString(2008820719, null, 3, typeof(SymbolGridPanel.RowSelectionState)));
            loginState.FirstLegendPanel.Name = System.Net.Sockets.SocketExtensions.DecodeString(2008820718, null, 2, typeof(LannoVia.LannoVia.FutureSearchElem));
            filterPanel.BackColor = AccountSummary.GetStatusColor(707, 688);
            filterPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(filterPanel, FeedContext.DecodeString(5, 270730097, 7));
            filterPanel.Name = FeedContext.DecodeString(6, 270730099, 5);
            resources.ApplyResources(loginState.FirstLegendLabel, FeedContext.DecodeString(3, 270730008, 0));
            loginState.FirstLegendLabel.Name = FeedContext.DecodeString(6, 270730011, 3);
            resources.ApplyResources(loginState.SecondLegendLabel, OrderEntryPanel.DecodeString(3, typeof(CellValueWriter.DisplayClass), 1719261399));
            loginState.SecondLegendLabel.Name = OrderEntryPanel.DecodeString(8, typeof(LannoVia.Properties.Resources), 1719261404);
            loginState.RefreshPicture.Cursor = Cursors.Hand;
            resources.ApplyResources(loginState.RefreshPicture, OrderEntryPanel.DecodeString(5, typeof(CellValueWriter.ValueState), 1719261228));
            loginState.RefreshPicture.Name = OrderEntryPanel.DecodeString(6, typeof(SubscriptionManager.DelegateCache), 1719261231);
            loginState.RefreshPicture.TabStop = false;
            loginState.ThirdLegendPanel.BackColor = StartupInitializer.GetPanelColor(975, 937);
            loginState.ThirdLegendPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(loginState.ThirdLegendPanel, System.Net.Sockets.SocketExtensions.DecodeText(1673631972, 7, '«'));
            loginState.ThirdLegendPanel.Name = System.Net.Sockets.SocketExtensions.DecodeText(1673631973, 6, '\u0003');
            resources.ApplyResources(titleLabel, System.Net.Sockets.SocketExtensions.DecodeString(2008820444, null, 8, typeof(SubscriptionManager.CountState)));
            titleLabel.Name = System.Net.Sockets.SocketExtensions.DecodeString(2008820435, null, 7, typeof(LannoVia.LannoVia.ArrayHelper));
            loginState.FourthLegendPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(loginState.FourthLegendPanel, OrderEntryPanel.DecodeString(0, typeof(LannoVia.LannoVia.ListHelper), 1719261239));
            loginState.FourthLegendPanel.Name = OrderEntryPanel.DecodeString(6, typeof(StartupInitializer.DisplayClass), 1719261233);
            resources.ApplyResources(loginState.FourthLegendLabel, FeedContext.DecodeString(22, 270730088, 0));
            loginState.FourthLegendLabel.Name = FeedContext.DecodeString(13, 270730090, 2);
            loginState.BodyPanel.CanvasColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            loginState.BodyPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            loginState.BodyPanel.Controls.Add(loginState.BodyLayout);
            loginState.BodyPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(loginState.BodyPanel, ControlGuard.DecodeString(6, 2, null, 964494570));
            loginState.BodyPanel.Name = ControlGuard.DecodeString(24, 2, null, 964494570);
            loginState.BodyPanel.Style.Alignment = StringAlignment.Center;
            loginState.BodyPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            loginState.BodyPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            loginState.BodyPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            loginState.BodyPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            loginState.BodyPanel.Style.GradientAngle = 90;
            loginState.BodyLayout.BackColor = Color.Empty;
            resources.ApplyResources(loginState.BodyLayout, OrderEntryPanel.DecodeString(8, typeof(LannoVia.LannoVia.QueryHelper), 1719261393));
            loginState.BodyLayout.Controls.Add(filterCheckBox, 3, 2);
            loginState.BodyLayout.Controls.Add(loginState.FirstButton, 2, 2);
            loginState.BodyLayout.Controls.Add(loginState.SecondButton, 4, 2);
            loginState.BodyLayout.Controls.Add(actionButton, 1, 2);
            loginState.BodyLayout.Controls.Add(grid, 1, 0);
            loginState.BodyLayout.Name = OrderEntryPanel.DecodeString(7, typeof(SubscriptionManager.UpdateContext), 1719261406);
            filterCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(filterCheckBox, System.Net.Sockets.SocketExtensions.DecodeText(1673632189, 7, '\u0080'));
            filterCheckBox.Name = System.Net.Sockets.SocketExtensions.DecodeText(1673632190, 4, 'Q');
            filterCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            loginState.FirstButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(loginState.FirstButton, OrderEntryPanel.DecodeString(2, typeof(ControlGuard), 1719261232));
            loginState.FirstButton.Name = OrderEntryPanel.DecodeString(4, typeof(LannoVia.LannoVia.Subscriber), 1719261238);
            loginState.FirstButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            loginState.SecondButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(loginState.SecondButton, System.Net.Sockets.SocketExtensions.DecodeString(2008820626, null, 1, typeof(StyleHelper)));
            loginState.SecondButton.Name = System.Net.Sockets.SocketExtensions.DecodeString(2008820624, null, 3, typeof(SymbolGridPanel.IdFilter));
            loginState.SecondButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            actionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(actionButton, OrderEntryPanel.DecodeString(0, typeof(CellValueWriter.FormatState), 1719261378));
            actionButton.Name = OrderEntryPanel.DecodeString(2, typeof(CellValueWriter.FormatState), 1719261376);
            actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            grid.BackColor = Color.Transparent;
            loginState.BodyLayout.SetColumnSpan(grid, 4);
            resources.ApplyResources(grid, System.Net.Sockets.SocketExtensions.DecodeString(2008820629, null, 3, typeof(CellValueWriter.WriteState)));
            grid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            grid.LicenseKey = FeedContext.DecodeString(16, 270730006, 1);
            grid.Name = System.Net.Sockets.SocketExtensions.DecodeString(2008820629, null, 3, typeof(LannoVia.LannoVia.ItemHelper));
            loginState.BodyLayout.SetRowSpan(grid, 2);
            resources.ApplyResources(this, System.Net.Sockets.SocketExtensions.DecodeString(2008820687, null, 1, typeof(OrderEntryPanel)));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(loginState.BodyPanel);
            Controls.Add(loginState.HeaderPanel);
            DoubleBuffered = true;
            Name = System.Net.Sockets.SocketExtensions.DecodeString(2008820634, null, 7, typeof(LannoVia.LannoVia.FormatHelper));
            loginState.HeaderPanel.ResumeLayout(false);
            loginState.HeaderLayout.ResumeLayout(false);
            loginState.HeaderLayout.PerformLayout();
            ((ISupportInitialize)loginState.RefreshPicture).EndInit();
            loginState.BodyPanel.ResumeLayout(false);
            loginState.BodyLayout.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.LoadSymbols(true);
        }


        private void OnGridRefreshFilter(object sender, DevComponents.DotNetBar.SuperGrid.GridRefreshFilterEventArgs e)
        {
            this.LoadSymbols(true);
        }

        private void OnGridRowDoubleClick(object sender, DevComponents.DotNetBar.SuperGrid.GridRowDoubleClickEventArgs e)
        {
                // A double-click with no row selects nothing and raises nothing.
                if (e == null || e.GridRow == null) return;

                e.GridRow.IsSelected = true;

            if (this.categoryChanged == null) return;
            this.categoryChanged.Invoke(this, EventArgs.Empty);
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // Disabling the control and pumping messages lets the wait cursor paint before the
            // load blocks.
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {


                Messages.ShowStatus(false);


                this.LoadSymbols(true);
            }
            catch (Exception c)
            {
                // A load failure is only logged, and finally still re-enables the control.
                var logger = GetBankLogger(5, 106);
                logger.Error(c as Exception);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.Enabled = true;
                Application.DoEvents();
            }
        }
    }
}
