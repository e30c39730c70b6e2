/*
 * Builds this panel's control tree and wires the handlers that reload its grid.
 * InitializeComponent creates panels, labels, buttons and a grid (several held through
 * gridAccessor), applies resources, and nests them in two table layouts. Refresh, filter and load
 * handlers call Reload(true), while double-click and category changes raise
 * gridAccessor.RefreshRequested.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SymbolManagerConnector;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using IB;
namespace App.Trading
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		/// <summary>
		/// Layout is suspended on each container before children are added and resumed at the end,
		/// so positions are computed once.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolGridPanel));
			this.mainPanel = new DevComponents.DotNetBar.PanelEx();
			this.gridAccessor.LayoutPanel = new beeUI.beeTableLayoutPanel();
			this.gridAccessor.ContentPanel = new System.Windows.Forms.Panel();
			this.contentPanel = new System.Windows.Forms.Panel();
			this.titleLabel = new System.Windows.Forms.Label();
			this.subtitleLabel = new System.Windows.Forms.Label();
			this.logoBox = new System.Windows.Forms.PictureBox();
			this.footerPanel = new System.Windows.Forms.Panel();
			this.statusLabel = new System.Windows.Forms.Label();
			this.ContentPanel = new System.Windows.Forms.Panel();
			this.hintLabel = new System.Windows.Forms.Label();
			this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.gridAccessor.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gridAccessor.OkButton = new DevComponents.DotNetBar.ButtonX();
			this.gridAccessor.CancelButton = new DevComponents.DotNetBar.ButtonX();
			this.gridAccessor.ApplyButton = new DevComponents.DotNetBar.ButtonX();
			this.gridAccessor.ResultGrid = new beeUI.beeSuperGrid();
			mainPanel.SuspendLayout();
			gridAccessor.LayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.logoBox).BeginInit();
			bottomPanel.SuspendLayout();
			layoutPanel.SuspendLayout();
			SuspendLayout();
			//
			// panelEx1
			//
			this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.gridAccessor.LayoutPanel);
			this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.mainPanel, "panelEx1");
			this.mainPanel.Name = "panelEx1";
			this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			//
			// tableLayoutPanel1
			//
			this.gridAccessor.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.gridAccessor.LayoutPanel, "tableLayoutPanel1");
			this.gridAccessor.LayoutPanel.Controls.Add(this.gridAccessor.ContentPanel, 2, 0);
			this.gridAccessor.LayoutPanel.Controls.Add(this.contentPanel, 4, 0);
			this.gridAccessor.LayoutPanel.Controls.Add(this.titleLabel, 3, 0);
			this.gridAccessor.LayoutPanel.Controls.Add(this.subtitleLabel, 5, 0);
			this.gridAccessor.LayoutPanel.Controls.Add(this.logoBox, 11, 0);
			this.gridAccessor.LayoutPanel.Controls.Add(this.footerPanel, 6, 0);
			this.gridAccessor.LayoutPanel.Controls.Add(this.statusLabel, 7, 0);
			this.gridAccessor.LayoutPanel.Controls.Add(this.ContentPanel, 8, 0);
			this.gridAccessor.LayoutPanel.Controls.Add(this.hintLabel, 9, 0);
			this.gridAccessor.LayoutPanel.Name = "tableLayoutPanel1";
			//
			// panel1
			//
			this.gridAccessor.ContentPanel.BackColor = System.Drawing.Color.LightGreen;
			this.gridAccessor.ContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.gridAccessor.ContentPanel, "panel1");
			this.gridAccessor.ContentPanel.Name = "panel1";
			//
			// panel3
			//
			this.contentPanel.BackColor = System.Drawing.Color.LightSalmon;
			this.contentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.contentPanel, "panel3");
			this.contentPanel.Name = "panel3";
			//
			// lblCompensationPercentage
			//
			resources.ApplyResources(this.titleLabel, "lblCompensationPercentage");
			this.titleLabel.Name = "lblCompensationPercentage";
			//
			// lblDuplicateCount
			//
			resources.ApplyResources(this.subtitleLabel, "lblDuplicateCount");
			this.subtitleLabel.Name = "lblDuplicateCount";
			//
			// Logo
			//
			this.logoBox.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.logoBox, "Logo");
			this.logoBox.Name = "Logo";
			this.logoBox.TabStop = false;
			//
			// lblSuccessCount
			//
			this.footerPanel.BackColor = System.Drawing.Color.LightSkyBlue;
			this.footerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.footerPanel, "lblSuccessCount");
			this.footerPanel.Name = "lblSuccessCount";
			//
			// lblProcessingStatus
			//
			resources.ApplyResources(this.statusLabel, "lblProcessingStatus");
			this.statusLabel.Name = "lblProcessingStatus";
			//
			// panel2
			//
			this.ContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.ContentPanel, "panel2");
			this.ContentPanel.Name = "panel2";
			//
			// lblValidateTotalCount
			//
			resources.ApplyResources(this.hintLabel, "lblValidateTotalCount");
			this.hintLabel.Name = "lblValidateTotalCount";
			//
			// panelEx2
			//
			this.bottomPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.bottomPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bottomPanel.Controls.Add(this.layoutPanel);
			this.bottomPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.bottomPanel, "panelEx2");
			this.bottomPanel.Name = "panelEx2";
			this.bottomPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.bottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.bottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.bottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.bottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.bottomPanel.Style.GradientAngle = 90;
			//
			// tableLayoutPanel3
			//
			this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.layoutPanel, "tableLayoutPanel3");
			this.layoutPanel.Controls.Add(this.gridAccessor.EnableCheckBox, 2, 2);
			this.layoutPanel.Controls.Add(this.gridAccessor.OkButton, 0, 2);
			this.layoutPanel.Controls.Add(this.gridAccessor.CancelButton, 1, 2);
			this.layoutPanel.Controls.Add(this.gridAccessor.ApplyButton, 3, 2);
			this.layoutPanel.Controls.Add(this.gridAccessor.ResultGrid, 0, 0);
			this.layoutPanel.Name = "tableLayoutPanel3";
			//
			// advCreateMissingUnderlyings
			//
			this.gridAccessor.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.gridAccessor.EnableCheckBox, "advCreateMissingUnderlyings");
			this.gridAccessor.EnableCheckBox.Name = "advCreateMissingUnderlyings";
			this.gridAccessor.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			//
			// rcmdPopUpClearSelectedSymbolRuleFilter
			//
			this.gridAccessor.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.gridAccessor.OkButton, "rcmdPopUpClearSelectedSymbolRuleFilter");
			this.gridAccessor.OkButton.Name = "rcmdPopUpClearSelectedSymbolRuleFilter";
			this.gridAccessor.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			//
			// rcmdPopUpApplySelectedSymbolRuleFilter
			//
			this.gridAccessor.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.gridAccessor.CancelButton, "rcmdPopUpApplySelectedSymbolRuleFilter");
			this.gridAccessor.CancelButton.Name = "rcmdPopUpApplySelectedSymbolRuleFilter";
			this.gridAccessor.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			//
			// rcmdCalculateDividends
			//
			this.gridAccessor.ApplyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.gridAccessor.ApplyButton, "rcmdCalculateDividends");
			this.gridAccessor.ApplyButton.Name = "rcmdCalculateDividends";
			this.gridAccessor.ApplyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			//
			// grdSymbols
			//
			this.gridAccessor.ResultGrid.BackColor = System.Drawing.Color.Transparent;
			this.layoutPanel.SetColumnSpan(this.gridAccessor.ResultGrid, 4);
			resources.ApplyResources(this.gridAccessor.ResultGrid, "grdSymbols");
			this.gridAccessor.ResultGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
			this.gridAccessor.ResultGrid.LicenseKey = "SUPERGRID-LICENSE-KEY";
			this.gridAccessor.ResultGrid.Name = "grdSymbols";
			this.layoutPanel.SetRowSpan(this.gridAccessor.ResultGrid, 2);
			//
			// UserControl1
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.bottomPanel);
			this.Controls.Add(this.mainPanel);
			this.Name = "UserControl1";
			mainPanel.ResumeLayout(false);
			gridAccessor.LayoutPanel.ResumeLayout(false);
			gridAccessor.LayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.logoBox).EndInit();
			bottomPanel.ResumeLayout(false);
			layoutPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		private void HandleRefreshRequested(object sender, EventArgs e)
		{
			this.Reload(true);
		}

		private void HandleGridRefreshFilter(object sender, GridRefreshFilterEventArgs e)
		{
			this.Reload(true);
		}

		private void HandleRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
		{
			if (e != null && e.GridRow != null)
			{
				e.GridRow.Expanded = true;
				// The null check skips raising the event when nothing has subscribed.
				if (this.gridAccessor.RefreshRequested != null)
				{
					this.gridAccessor.RefreshRequested(this, EventArgs.Empty);
				}
			}
		}

		private void HandleFormLoad(object sender, EventArgs e)
		{
			base.Enabled = false;
			this.Cursor = Cursors.WaitCursor;
			// DoEvents lets the disabled state and wait cursor paint before the blocking cache
			// work starts.
			Application.DoEvents();
			try
			{
				SymbolCache.PrepareDirectories();
				SymbolCache.RefreshCaches(false);
				this.Reload(true);
			}
			catch (Exception ex)
			{
				// Errors are logged, not rethrown; the finally block restores the cursor and
				// enabled state in both cases.
				ErrorLogger.Error(ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
				base.Enabled = true;
				Application.DoEvents();
			}
		}

		private void OnCategoryChanged(object sender, EventArgs e)
		{
			if (this.gridAccessor.RefreshRequested != null)
			{
				this.gridAccessor.RefreshRequested(sender, e);
			}
		}

		private void HandleResizeEnd(object sender, EventArgs e)
		{
			this.mainPanel.Visible = false;
		}

		private bool MatchesCategory(UnderlyingGrid.PreloadedSymbolData data)
		{
			// Matches when CategoryID equals gridAccessor.RetryCount.
			return data.CategoryID == this.gridAccessor.RetryCount;
		}

		private bool IsInCategoryList(UnderlyingGrid.PreloadedSymbolData data)
		{
			return this.SelectedRows.Contains(data.CategoryID);
		}
	}
}
