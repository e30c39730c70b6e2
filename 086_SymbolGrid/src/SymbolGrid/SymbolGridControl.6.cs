/*
 * Builds the symbol grid control's layout and handles its events. A header panel holds the grid
 * and the button row, and a body panel holds a strip of labels and coloured panels. View-state and
 * filter changes both call RefreshGrid(true), while a row double-click and item changes both
 * invoke gridState.ClickHandler. Two predicates test a symbol's CategoryID, one against
 * gridState.SortOrder and one against the selectedIds set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SymbolGrid;

internal sealed partial class SymbolGridControl : UserControl
{
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolGridControl));
		this.gridState.HeaderPanel = new PanelEx();
		this.layoutPanel = new beeTableLayoutPanel();
		this.superGrid = new beeSuperGrid();
		this.gridState.OkButton = new ButtonX();
		this.gridState.CancelButton = new ButtonX();
		this.gridState.HelpButton = new ButtonX();
		this.filterCheckBox = new CheckBoxX();
		this.gridState.BodyPanel = new PanelEx();
		this.footerLayoutPanel = new beeTableLayoutPanel();
		this.headerPanel = new Panel();
		this.accentPanel = new Panel();
		this.emptyMessageLabel = new Label();
		this.rightLabel = new Label();
		this.gridState.LogoPictureBox = new PictureBox();
		this.gridState.ContentPanel = new Panel();
		this.gridState.TitleLabel = new Label();
		this.bottomPanel = new Panel();
		this.bottomLabel = new Label();
		this.gridState.HeaderPanel.SuspendLayout();
		this.layoutPanel.SuspendLayout();
		this.gridState.BodyPanel.SuspendLayout();
		this.footerLayoutPanel.SuspendLayout();
		((ISupportInitialize)this.gridState.LogoPictureBox).BeginInit();
		this.SuspendLayout();

		this.gridState.HeaderPanel.CanvasColor = Color.Empty;
		this.gridState.HeaderPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		this.gridState.HeaderPanel.Controls.Add(this.layoutPanel);
		this.gridState.HeaderPanel.DisabledBackColor = Color.Empty;
		resources.ApplyResources(this.gridState.HeaderPanel, Messages.DecodeString(4, 11, 361906427, 8));
		this.gridState.HeaderPanel.Name = Messages.DecodeString(4, 14, 361906427, 10);
		this.gridState.HeaderPanel.Style.Alignment = StringAlignment.Center;
		this.gridState.HeaderPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		this.gridState.HeaderPanel.Style.Border = eBorderType.SingleLine;
		this.gridState.HeaderPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		this.gridState.HeaderPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		this.gridState.HeaderPanel.Style.GradientAngle = 90;

		this.layoutPanel.BackColor = Obbeno.Resources.Errors.GetBackColor(945, '\u0382');
		resources.ApplyResources(this.layoutPanel, Messages.DecodeString(0, 20, 361906416, 1));
		this.layoutPanel.Controls.Add(this.superGrid, 0, 0);
		this.layoutPanel.Controls.Add(this.gridState.OkButton, 0, 2);
		this.layoutPanel.Controls.Add(this.gridState.CancelButton, 1, 2);
		this.layoutPanel.Controls.Add(this.gridState.HelpButton, 4, 2);
		this.layoutPanel.Controls.Add(this.filterCheckBox, 2, 2);
		this.layoutPanel.Name = Messages.DecodeString(0, 17, 361906416, 10);

		this.superGrid.BackColor = Obbeno.Resources.Errors.GetBackColor(363, '\u0158');
		this.layoutPanel.SetColumnSpan(this.superGrid, 5);
		resources.ApplyResources(this.superGrid, StringTable.DecodeString(null, typeof(SymbolCache.OptionRecord), 466516803, 0));
		Messages.ApplyExpandButtonType(this.superGrid, ExpandButtonType.None, '\u00C5', 151);
		CellWriter.SetGridText(this.superGrid, Messages.DecodeString(3, 15, 361906231, 7), 1001, 956);
		this.superGrid.Name = StringTable.DecodeString(null, typeof(Obbeno.Properties.Resources), 466516800, 3);
		this.layoutPanel.SetRowSpan(this.superGrid, 2);

		this.gridState.OkButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(this.gridState.OkButton, Obbeno.Properties.Resources.DecodeString(null, 1123798370, 3));
		this.gridState.OkButton.Name = Obbeno.Properties.Resources.DecodeString(null, 1123798371, 2);
		this.gridState.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;

		this.gridState.CancelButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(this.gridState.CancelButton, SymbolSelectionForm.DecodeString(0, 16, null, 1413244822));
		this.gridState.CancelButton.Name = SymbolSelectionForm.DecodeString(8, 26, null, 1413244830);
		this.gridState.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;

		this.gridState.HelpButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(this.gridState.HelpButton, LineSplitter.DecodeString(3, typeof(ClientSession.PositionHandler), 1841838189));
		this.gridState.HelpButton.Name = LineSplitter.DecodeString(4, typeof(SymbolGridSupport), 1841838186);
		this.gridState.HelpButton.Style = eDotNetBarStyle.StyleManagerControlled;

		this.filterCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(this.filterCheckBox, SymbolSelectionForm.DecodeString(5, 20, null, 1413244804));
		this.filterCheckBox.Name = SymbolSelectionForm.DecodeString(8, 15, null, 1413244809);
		this.filterCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;

		this.gridState.BodyPanel.CanvasColor = Obbeno.Resources.Obbeno.GetCanvasColor(972, '\u039F');
		this.gridState.BodyPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		this.gridState.BodyPanel.Controls.Add(this.footerLayoutPanel);
		this.gridState.BodyPanel.DisabledBackColor = Color.Empty;
		resources.ApplyResources(this.gridState.BodyPanel, SymbolSelectionForm.DecodeString(0, 2, null, 1413244843));
		this.gridState.BodyPanel.Name = SymbolSelectionForm.DecodeString(1, 22, null, 1413244842);
		this.gridState.BodyPanel.Style.Alignment = StringAlignment.Center;
		this.gridState.BodyPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		this.gridState.BodyPanel.Style.Border = eBorderType.SingleLine;
		this.gridState.BodyPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		this.gridState.BodyPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		this.gridState.BodyPanel.Style.GradientAngle = 90;

		this.footerLayoutPanel.BackColor = Obbeno.Resources.Errors.GetBackColor(510, '\u01CD');
		resources.ApplyResources(this.footerLayoutPanel, Messages.DecodeString(2, 12, 361906282, 7));
		this.footerLayoutPanel.Controls.Add(this.headerPanel, 2, 0);
		this.footerLayoutPanel.Controls.Add(this.accentPanel, 4, 0);
		this.footerLayoutPanel.Controls.Add(this.emptyMessageLabel, 3, 0);
		this.footerLayoutPanel.Controls.Add(this.rightLabel, 5, 0);
		this.footerLayoutPanel.Controls.Add(this.gridState.LogoPictureBox, 11, 0);
		this.footerLayoutPanel.Controls.Add(this.gridState.ContentPanel, 6, 0);
		this.footerLayoutPanel.Controls.Add(this.gridState.TitleLabel, 7, 0);
		this.footerLayoutPanel.Controls.Add(this.bottomPanel, 8, 0);
		this.footerLayoutPanel.Controls.Add(this.bottomLabel, 9, 0);
		this.footerLayoutPanel.Name = Messages.DecodeString(3, 2, 361906283, 10);

		this.headerPanel.BackColor = Color.White;
		this.headerPanel.BorderStyle = BorderStyle.FixedSingle;
		resources.ApplyResources(this.headerPanel, Messages.DecodeString(1, 1, 361906262, 7));
		this.headerPanel.Name = Messages.DecodeString(0, 31, 361906263, 3);

		this.accentPanel.BackColor = Color.LightSkyBlue;
		this.accentPanel.BorderStyle = BorderStyle.FixedSingle;
		resources.ApplyResources(this.accentPanel, SymbolSelectionForm.DecodeString(5, 22, null, 1413244859));
		this.accentPanel.Name = SymbolSelectionForm.DecodeString(8, 20, null, 1413244854);

		resources.ApplyResources(this.emptyMessageLabel, SymbolSelectionForm.DecodeString(7, 23, null, 1413244860));
		this.emptyMessageLabel.Name = SymbolSelectionForm.DecodeString(4, 26, null, 1413244863);

		resources.ApplyResources(this.rightLabel, Obbeno.Properties.Resources.DecodeString(null, 1123798091, 4));
		this.rightLabel.Name = Obbeno.Properties.Resources.DecodeString(null, 1123798090, 5);

		this.gridState.LogoPictureBox.Cursor = Cursors.Hand;
		resources.ApplyResources(this.gridState.LogoPictureBox, SymbolSelectionForm.DecodeString(0, 10, null, 1413244832));
		this.gridState.LogoPictureBox.Name = SymbolSelectionForm.DecodeString(4, 20, null, 1413244836);
		this.gridState.LogoPictureBox.TabStop = false;

		this.gridState.ContentPanel.BackColor = Color.IndianRed;
		this.gridState.ContentPanel.BorderStyle = BorderStyle.FixedSingle;
		resources.ApplyResources(this.gridState.ContentPanel, Messages.DecodeString(4, 12, 361906262, 9));
		this.gridState.ContentPanel.Name = Messages.DecodeString(1, 0, 361906259, 11);

		resources.ApplyResources(this.gridState.TitleLabel, Obbeno.Properties.Resources.DecodeString(null, 1123798101, 1));
		this.gridState.TitleLabel.Name = Obbeno.Properties.Resources.DecodeString(null, 1123798099, 7);

		this.bottomPanel.BorderStyle = BorderStyle.FixedSingle;
		resources.ApplyResources(this.bottomPanel, Obbeno.Properties.Resources.DecodeString(null, 1123798019, 1));
		this.bottomPanel.Name = Obbeno.Properties.Resources.DecodeString(null, 1123798026, 8);

		resources.ApplyResources(this.bottomLabel, SymbolSelectionForm.DecodeString(3, 31, null, 1413244877));
		this.bottomLabel.Name = SymbolSelectionForm.DecodeString(1, 11, null, 1413244879);

		resources.ApplyResources(this, StringTable.DecodeString(null, typeof(Obbeno.Properties.Resources), 466516969, 3));
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(this.gridState.HeaderPanel);
		base.Controls.Add(this.gridState.BodyPanel);
		this.Cursor = Cursors.Default;
		this.DoubleBuffered = true;
		base.Name = Messages.DecodeString(3, 11, 361906206, 5);
		this.gridState.HeaderPanel.ResumeLayout(performLayout: false);
		this.layoutPanel.ResumeLayout(performLayout: false);
		this.gridState.BodyPanel.ResumeLayout(performLayout: false);
		this.footerLayoutPanel.ResumeLayout(performLayout: false);
		this.footerLayoutPanel.PerformLayout();
		((ISupportInitialize)this.gridState.LogoPictureBox).EndInit();
		this.ResumeLayout(performLayout: false);
	}

	private void OnViewStateChanged(object sender, EventArgs e)
	{
		this.RefreshGrid(true);
	}

	private void OnGridRefreshFilter(object sender, GridRefreshFilterEventArgs e)
	{
		this.RefreshGrid(true);
	}

	private void OnRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
	{
		if (e == null)
		{
			return;
		}
		// Rows that are not a GridContainer are ignored, so no selection or click is raised.
		GridContainer gridContainer = e.GridRow as GridContainer;
		if (gridContainer == null)
		{
			return;
		}
		gridContainer.IsSelected = true;
		if (this.gridState.ClickHandler != null)
		{
			this.gridState.ClickHandler(this, EventArgs.Empty);
		}
	}

	private void ReloadSymbols(object sender, EventArgs e)
	{
		base.Enabled = false;
		this.Cursor = Cursors.WaitCursor;
		// Pumps pending messages so the disabled state and wait cursor are drawn before the
		// blocking cache refresh.
		Application.DoEvents();
		try
		{
			SymbolCache.RefreshSymbolCache(false);
			this.RefreshGrid(true);
		}
		catch (Exception ex)
		{
			// Failures are logged and swallowed, and the finally block still restores the cursor
			// and re-enables the control.
			OrderRecord.GetObbenoLogger(576, 623).Error(ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
			base.Enabled = true;
			Application.DoEvents();
		}
	}

	private void OnItemsChanged(object sender, EventArgs e)
	{
		EventHandler eventHandler = this.gridState.ClickHandler;
		eventHandler?.Invoke(sender, e);
	}

	private void OnPanelCollapsed(object sender, EventArgs e)
	{
		this.gridState.BodyPanel.Enabled = false;
	}

	private bool MatchesCategory(PreloadedSymbolData symbol)
	{
		return symbol.CategoryID == this.gridState.SortOrder;
	}

	private bool IsInCategoryList(PreloadedSymbolData symbol)
	{
		return this.selectedIds.Contains(symbol.CategoryID);
	}
}
