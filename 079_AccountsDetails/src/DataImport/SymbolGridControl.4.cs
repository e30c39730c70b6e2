/*
 * Partial of a WinForms user control that builds its layout and reacts to user actions on a symbol
 * grid. The layout has a legend strip of colour swatches, labels and a help icon, and a main panel
 * whose grid sits above a check box and three buttons. Button clicks and grid filter refreshes
 * reload the symbols. A row double-click raises a private event, and a refresh action reloads the
 * cache with the control disabled. Two predicates filter symbol data by category ID.
 */
using SymbolManagerConnector;
using static SymbolManagerConnector.UnderlyingGrid;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Threading.Timer;
using System.Drawing.Printing;
using System.Drawing;
using System.ComponentModel;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using beeUI;

namespace DataImport
{
    internal sealed partial class SymbolGridControl : UserControl
    {

        private List<PreloadedSymbolData> _gridOfAllSymbolsData;

        private List<PreloadedSymbolData> _gridOfAllSymbolsDataFiltered;


        private bool quoteUpdateTimerBusy;
        private int _assetClass;
        private IList<int> _globalSearchCategoriesIDs;
        private int _globalSearchMaxAssetClasses;
        private Timer updateTimer;


        private EventHandler OnGridSymbolsDoubleClicked;

        private PanelEx legendPanel;
        private beeTableLayoutPanel legendLayout;
        private System.Windows.Forms.Panel legendColorPanel1;
        private System.Windows.Forms.Label legendLabel1;
        private System.Windows.Forms.Label legendLabel2;
        private System.Windows.Forms.PictureBox helpPictureBox;
        private System.Windows.Forms.Panel legendColorPanel3;
        private System.Windows.Forms.Label legendLabel4;
        private CheckBoxX optionCheckBox;
        private ButtonX middleButton;
        private ButtonX rightButton;
        private SymbolDetailsPanel.FormControls formControls;

        /// <summary>
        /// Layout is suspended on each container before children are added and resumed only at the
        /// end, so positions from ApplyResources are applied in one pass. In the layout panel the
        /// grid spans four columns and two rows from cell (0,0). The check box and buttons share
        /// row 2.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolGridControl));
            this.legendPanel = new PanelEx();
            this.legendLayout = new beeTableLayoutPanel();
            this.legendColorPanel1 = new System.Windows.Forms.Panel();
            this.formControls.TopPanel = new System.Windows.Forms.Panel();
            this.legendLabel1 = new System.Windows.Forms.Label();
            this.legendLabel2 = new System.Windows.Forms.Label();
            this.helpPictureBox = new System.Windows.Forms.PictureBox();
            this.legendColorPanel3 = new System.Windows.Forms.Panel();
            this.formControls.TitleLabel = new System.Windows.Forms.Label();
            this.formControls.BottomPanel = new System.Windows.Forms.Panel();
            this.legendLabel4 = new System.Windows.Forms.Label();
            this.formControls.MainPanelEx = new PanelEx();
            this.formControls.LayoutPanel = new beeTableLayoutPanel();
            this.optionCheckBox = new CheckBoxX();
            this.formControls.GridControl = new beeSuperGrid();
            this.formControls.ActionButton = new ButtonX();
            this.middleButton = new ButtonX();
            this.rightButton = new ButtonX();
            this.legendPanel.SuspendLayout();
            this.legendLayout.SuspendLayout();
            ((ISupportInitialize)this.helpPictureBox).BeginInit();
            this.formControls.MainPanelEx.SuspendLayout();
            this.formControls.LayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // legendPanel
            // 
            this.legendPanel.CanvasColor = SystemColors.Control;
            this.legendPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.legendPanel.Controls.Add(this.legendLayout);
            this.legendPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.legendPanel, "legendPanel");
            this.legendPanel.Name = "legendPanel";
            this.legendPanel.Style.Alignment = StringAlignment.Center;
            this.legendPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.legendPanel.Style.Border = eBorderType.SingleLine;
            this.legendPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.legendPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.legendPanel.Style.GradientAngle = 90;
            // 
            // legendLayout
            // 
            this.legendLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.legendLayout, "legendLayout");
            this.legendLayout.Controls.Add(this.legendColorPanel1, 2, 0);
            this.legendLayout.Controls.Add(this.formControls.TopPanel, 4, 0);
            this.legendLayout.Controls.Add(this.legendLabel1, 3, 0);
            this.legendLayout.Controls.Add(this.legendLabel2, 5, 0);
            this.legendLayout.Controls.Add(this.helpPictureBox, 11, 0);
            this.legendLayout.Controls.Add(this.legendColorPanel3, 6, 0);
            this.legendLayout.Controls.Add(this.formControls.TitleLabel, 7, 0);
            this.legendLayout.Controls.Add(this.formControls.BottomPanel, 8, 0);
            this.legendLayout.Controls.Add(this.legendLabel4, 9, 0);
            this.legendLayout.Name = "legendLayout";
            // 
            // legendColorPanel1
            // 
            this.legendColorPanel1.BackColor = Color.White;
            this.legendColorPanel1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.legendColorPanel1, "legendColorPanel1");
            this.legendColorPanel1.Name = "legendColorPanel1";
            // 
            // TopPanel
            // 
            this.formControls.TopPanel.BackColor = SystemColors.Control;
            this.formControls.TopPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.formControls.TopPanel, "TopPanel");
            this.formControls.TopPanel.Name = "TopPanel";
            // 
            // legendLabel1
            // 
            resources.ApplyResources(this.legendLabel1, "legendLabel1");
            this.legendLabel1.Name = "legendLabel1";
            // 
            // legendLabel2
            // 
            resources.ApplyResources(this.legendLabel2, "legendLabel2");
            this.legendLabel2.Name = "legendLabel2";
            // 
            // helpPictureBox
            // 
            this.helpPictureBox.Cursor = Cursors.Hand;
            resources.ApplyResources(this.helpPictureBox, "helpPictureBox");
            this.helpPictureBox.Name = "helpPictureBox";
            this.helpPictureBox.TabStop = false;
            // 
            // legendColorPanel3
            // 
            this.legendColorPanel3.BackColor = Color.White;
            this.legendColorPanel3.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.legendColorPanel3, "legendColorPanel3");
            this.legendColorPanel3.Name = "legendColorPanel3";
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.formControls.TitleLabel, "TitleLabel");
            this.formControls.TitleLabel.Name = "TitleLabel";
            // 
            // BottomPanel
            // 
            this.formControls.BottomPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.formControls.BottomPanel, "BottomPanel");
            this.formControls.BottomPanel.Name = "BottomPanel";
            // 
            // legendLabel4
            // 
            resources.ApplyResources(this.legendLabel4, "legendLabel4");
            this.legendLabel4.Name = "legendLabel4";
            // 
            // MainPanelEx
            // 
            this.formControls.MainPanelEx.CanvasColor = SystemColors.Control;
            this.formControls.MainPanelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.formControls.MainPanelEx.Controls.Add(this.formControls.LayoutPanel);
            this.formControls.MainPanelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.formControls.MainPanelEx, "MainPanelEx");
            this.formControls.MainPanelEx.Name = "MainPanelEx";
            this.formControls.MainPanelEx.Style.Alignment = StringAlignment.Center;
            this.formControls.MainPanelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.formControls.MainPanelEx.Style.Border = eBorderType.SingleLine;
            this.formControls.MainPanelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.formControls.MainPanelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.formControls.MainPanelEx.Style.GradientAngle = 90;
            // 
            // LayoutPanel
            // 
            this.formControls.LayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(this.formControls.LayoutPanel, "LayoutPanel");
            this.formControls.LayoutPanel.Controls.Add(this.optionCheckBox, 2, 2);
            this.formControls.LayoutPanel.Controls.Add(this.formControls.GridControl, 0, 0);
            this.formControls.LayoutPanel.Controls.Add(this.formControls.ActionButton, 0, 2);
            this.formControls.LayoutPanel.Controls.Add(this.middleButton, 1, 2);
            this.formControls.LayoutPanel.Controls.Add(this.rightButton, 3, 2);
            this.formControls.LayoutPanel.Name = "LayoutPanel";
            // 
            // optionCheckBox
            // 
            this.optionCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.optionCheckBox, "optionCheckBox");
            this.optionCheckBox.Name = "optionCheckBox";
            this.optionCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // GridControl
            // 
            this.formControls.GridControl.BackColor = Color.Transparent;
            this.formControls.LayoutPanel.SetColumnSpan(this.formControls.GridControl, 4);
            resources.ApplyResources(this.formControls.GridControl, "GridControl");
            this.formControls.GridControl.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.formControls.GridControl.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            this.formControls.GridControl.Name = "GridControl";
            this.formControls.LayoutPanel.SetRowSpan(this.formControls.GridControl, 2);
            // 
            // ActionButton
            // 
            this.formControls.ActionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.formControls.ActionButton, "ActionButton");
            this.formControls.ActionButton.Name = "ActionButton";
            this.formControls.ActionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // middleButton
            // 
            this.middleButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.middleButton, "middleButton");
            this.middleButton.Name = "middleButton";
            this.middleButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // rightButton
            // 
            this.rightButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.rightButton, "rightButton");
            this.rightButton.Name = "rightButton";
            this.rightButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // SymbolGridControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.formControls.MainPanelEx);
            this.Controls.Add(this.legendPanel);
            this.DoubleBuffered = true;
            this.Name = "SymbolGridControl";
            this.legendPanel.ResumeLayout(false);
            this.legendLayout.ResumeLayout(false);
            this.legendLayout.PerformLayout();
            ((ISupportInitialize)this.helpPictureBox).EndInit();
            this.formControls.MainPanelEx.ResumeLayout(false);
            this.formControls.LayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #region Event Handlers

        private void buttonX1_Click(object sender, EventArgs e)
        {
            ReloadSymbols(true);
        }

        private void superGridControl1_GridRefreshFilter(object sender, GridRefreshFilterEventArgs e)
        {
            ReloadSymbols(true);
        }

        private void gridPanel_GridRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
        {
            // Double-clicks outside a data row come with no row, so nothing is selected or raised.
            if (e == null || e.GridRow == null)
                return;

            e.GridRow.IsSelected = true;

            // The handler is copied to a local before the null check, so a concurrent unsubscribe
            // cannot null it between the check and the call.
            EventHandler eventHandler = OnGridSymbolsDoubleClicked;
            if (eventHandler == null)
            {
                return;
            }
            eventHandler(this, EventArgs.Empty);
        }



        private void 刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // This pumps messages so the disabled state and wait cursor are painted before the
            // blocking load starts.
            Application.DoEvents();

            try
            {
                // The cache is reloaded first so the grid reload reads the new data.
                SymbolCache.LoadAll(false);
                ReloadSymbols(true);
            }
            catch (Exception exc)
            {
                // Failures are logged and swallowed; the finally block still re-enables the
                // control.
                Logger.Error(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.Enabled = true;

                Application.DoEvents();
            }
        }

        private void ActivateCtrlUC(object sender, EventArgs e)
        {
            // This forwards the original sender and arguments to the same handler the double-click
            // uses.
            EventHandler OnDataGaridFilterControlActivated = this.OnGridSymbolsDoubleClicked;
            if (OnDataGaridFilterControlActivated == null)
            {
                return;
            }
            OnDataGaridFilterControlActivated(sender, e);
        }

        private void UC_GlobalSearch_MouseLeave(object sender, EventArgs e)
        {
            legendPanel.Visible = false;
        }
        #endregion Event Handlers

        #region Helper Functions

        private bool MatchAssetClass(PreloadedSymbolData u)
        {
            return u.CategoryID == _assetClass;
        }

        private bool MatchGlobalSearchCriteria(PreloadedSymbolData u)
        {
            // The check is true when the symbol's category is any of the configured search
            // categories. It throws if that list was never set.
            bool b = _globalSearchCategoriesIDs.Contains(u.CategoryID);
            return b;
        }




        #endregion Helper Functions
    }
}
