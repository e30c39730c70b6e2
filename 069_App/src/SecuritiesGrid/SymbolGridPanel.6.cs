/*
 * Builds and wires a user control that shows symbols in a grid. The layout method creates every
 * child control, places them in table cells and applies their resource settings. The handlers then
 * drive the grid. On load, the control locks itself, reloads the symbol catalog and refreshes the
 * grid. Refresh and filter events refresh the grid again, and a checked row double-click raises
 * changedHandler. Two predicates test a record's CategoryID against the selected value or a
 * category set.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SecuritiesGrid;

internal sealed partial class SymbolGridPanel : UserControl
{
	/// <summary>
	/// Follows the designer pattern: create all controls, suspend layout on each container, set
	/// properties and place children, then resume. Each ApplyResources call reads the settings
	/// stored under the given key from the resources typed on SymbolGridPanel.
	/// </summary>
	private void InitializeControls()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolGridPanel));
		controlSet.Ⴐ = new PanelEx();
		detailsLayout = new beeTableLayoutPanel();
		gridHost = new Panel();
		controlSet.Ⴄ = new Panel();
		titleLabel = new Label();
		labelStatus = new Label();
		controlSet.Ⴗ = new PictureBox();
		controlSet.Ⴈ = new Panel();
		controlSet.ba = new Label();
		controlSet.ႠႭ = new Panel();
		captionLabel = new Label();
		filterPanel = new PanelEx();
		buttonLayout = new beeTableLayoutPanel();
		checkBoxShowAll = new CheckBoxX();
		applyButton = new ButtonX();
		controlSet.ႠႠ = new ButtonX();
		closeButton = new ButtonX();
		controlSet.ႠႣ = new beeSuperGrid();
		// Suspending layout stops each property change from forcing its own layout pass. Every
		// suspend here is matched by a ResumeLayout at the end, and BeginInit on the picture box
		// is matched by EndInit.
		controlSet.Ⴐ.SuspendLayout();
		detailsLayout.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)controlSet.Ⴗ).BeginInit();
		filterPanel.SuspendLayout();
		buttonLayout.SuspendLayout();
		SuspendLayout();
		controlSet.Ⴐ.CanvasColor = SymbolSelectionDialog.ႭႣ('λ', 'ψ');
		controlSet.Ⴐ.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		controlSet.Ⴐ.Controls.Add(detailsLayout);
		controlSet.Ⴐ.DisabledBackColor = Color.Empty;
		resources.ApplyResources(controlSet.Ⴐ, System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384615, 3, 25));
		controlSet.Ⴐ.Name = System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384610, 6, 23);
		controlSet.Ⴐ.Style.Alignment = StringAlignment.Center;
		controlSet.Ⴐ.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		controlSet.Ⴐ.Style.Border = eBorderType.SingleLine;
		controlSet.Ⴐ.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		controlSet.Ⴐ.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		controlSet.Ⴐ.Style.GradientAngle = 90;
		detailsLayout.BackColor = ColorHelper.ႳႭ(19, 89);
		resources.ApplyResources(detailsLayout, GenericHelpers.Ⴈ(15L, 3, 1816932978, 5));
		// Every child of detailsLayout goes into row 0. Only the column differs, from 2 through
		// 11, and the columns are not added in order.
		detailsLayout.Controls.Add(gridHost, 2, 0);
		detailsLayout.Controls.Add(controlSet.Ⴄ, 4, 0);
		detailsLayout.Controls.Add(titleLabel, 3, 0);
		detailsLayout.Controls.Add(labelStatus, 5, 0);
		detailsLayout.Controls.Add(controlSet.Ⴗ, 11, 0);
		detailsLayout.Controls.Add(controlSet.Ⴈ, 6, 0);
		detailsLayout.Controls.Add(controlSet.ba, 7, 0);
		detailsLayout.Controls.Add(controlSet.ႠႭ, 8, 0);
		detailsLayout.Controls.Add(captionLabel, 9, 0);
		detailsLayout.Name = GenericHelpers.Ⴈ(0L, 3, 1816932978, 13);
		gridHost.BackColor = ColorHelper.ႳႭ(28, 87);
		gridHost.BorderStyle = BorderStyle.FixedSingle;
		resources.ApplyResources(gridHost, ControlHelpers.Ⴜ(11L, 985250249, null, 7));
		gridHost.Name = ControlHelpers.Ⴜ(6L, 985250250, null, 4);
		controlSet.Ⴄ.BackColor = SymbolSelectionDialog.ႭႣ('Ƣ', 'ǖ');
		controlSet.Ⴄ.BorderStyle = BorderStyle.FixedSingle;
		resources.ApplyResources(controlSet.Ⴄ, ControlHelpers.Ⴜ(13L, 985250249, null, 2));
		controlSet.Ⴄ.Name = ControlHelpers.Ⴜ(9L, 985250250, null, 1);
		resources.ApplyResources(titleLabel, ControlHelpers.Ⴜ(2L, 985250264, null, 8));
		titleLabel.Name = ControlHelpers.Ⴜ(0L, 985250258, null, 2);
		resources.ApplyResources(labelStatus, CharCompare.Ⴈ(4, 4, 9L, 669574844));
		labelStatus.Name = CharCompare.Ⴈ(0, 1, 1L, 669574841);
		controlSet.Ⴗ.Cursor = ControlAccess.ႨႠ('Φ', 944);
		resources.ApplyResources(controlSet.Ⴗ, CharCompare.Ⴈ(2, 4, 7L, 669574841));
		controlSet.Ⴗ.Name = CharCompare.Ⴈ(10, 8, 14L, 669574837);
		controlSet.Ⴗ.TabStop = false;
		controlSet.Ⴈ.BackColor = ElementDispatcher.ႨႳ('{', 15);
		controlSet.Ⴈ.BorderStyle = BorderStyle.FixedSingle;
		resources.ApplyResources(controlSet.Ⴈ, ControlHelpers.Ⴜ(12L, 985250261, null, 8));
		controlSet.Ⴈ.Name = ControlHelpers.Ⴜ(5L, 985250264, null, 5);
		resources.ApplyResources(controlSet.ba, GenericHelpers.Ⴈ(4L, 4, 1816932978, 5));
		controlSet.ba.Name = GenericHelpers.Ⴈ(11L, 1, 1816932983, 9);
		controlSet.ႠႭ.BorderStyle = BorderStyle.FixedSingle;
		resources.ApplyResources(controlSet.ႠႭ, System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384601, 6, 0));
		controlSet.ႠႭ.Name = System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384606, 1, 31);
		resources.ApplyResources(captionLabel, System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384604, 6, 31));
		captionLabel.Name = System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384606, 4, 3);
		filterPanel.CanvasColor = SymbolSelectionDialog.ႭႣ('ϕ', 'Φ');
		filterPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		filterPanel.Controls.Add(buttonLayout);
		filterPanel.DisabledBackColor = Color.Empty;
		resources.ApplyResources(filterPanel, GenericHelpers.Ⴈ(5L, 0, 1816932875, 6));
		filterPanel.Name = GenericHelpers.Ⴈ(4L, 3, 1816932872, 7);
		filterPanel.Style.Alignment = StringAlignment.Center;
		filterPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		filterPanel.Style.Border = eBorderType.SingleLine;
		filterPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		filterPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		filterPanel.Style.GradientAngle = 90;
		buttonLayout.BackColor = ColorHelper.ႳႭ(356, 302);
		resources.ApplyResources(buttonLayout, System.Net.Sockets.SocketExtensions.Ⴍ(571640887, 3, null, 1));
		// The check box and the three buttons share row 2, in columns 1 to 4. The grid starts at
		// column 1, row 0, and its spans below cover four columns and two rows, so it sits above
		// the button row.
		buttonLayout.Controls.Add(checkBoxShowAll, 3, 2);
		buttonLayout.Controls.Add(applyButton, 2, 2);
		buttonLayout.Controls.Add(controlSet.ႠႠ, 4, 2);
		buttonLayout.Controls.Add(closeButton, 1, 2);
		buttonLayout.Controls.Add(controlSet.ႠႣ, 1, 0);
		buttonLayout.Name = System.Net.Sockets.SocketExtensions.Ⴍ(571640894, 4, null, 8);
		checkBoxShowAll.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(checkBoxShowAll, System.Net.Sockets.SocketExtensions.Ⴍ(571640891, 13, null, 8));
		checkBoxShowAll.Name = System.Net.Sockets.SocketExtensions.Ⴍ(571640880, 14, null, 3);
		checkBoxShowAll.Style = eDotNetBarStyle.StyleManagerControlled;
		applyButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(applyButton, ControlHelpers.Ⴜ(8L, 985250266, null, 0));
		applyButton.Name = ControlHelpers.Ⴜ(8L, 985250270, null, 4);
		applyButton.Style = eDotNetBarStyle.StyleManagerControlled;
		controlSet.ႠႠ.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(controlSet.ႠႠ, CharCompare.Ⴈ(12, 1, 2L, 669574823));
		controlSet.ႠႠ.Name = CharCompare.Ⴈ(12, 6, 2L, 669574816);
		controlSet.ႠႠ.Style = eDotNetBarStyle.StyleManagerControlled;
		closeButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(closeButton, System.Net.Sockets.SocketExtensions.Ⴍ(571640847, 14, null, 3));
		closeButton.Name = System.Net.Sockets.SocketExtensions.Ⴍ(571640840, 8, null, 4);
		closeButton.Style = eDotNetBarStyle.StyleManagerControlled;
		controlSet.ႠႣ.BackColor = Color.Transparent;
		// Span calls only take effect because the grid was already added to buttonLayout on the
		// line placing it at column 1, row 0.
		buttonLayout.SetColumnSpan(controlSet.ႠႣ, 4);
		resources.ApplyResources(controlSet.ႠႣ, GenericHelpers.Ⴈ(1L, 0, 1816932864, 6));
		controlSet.ႠႣ.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
		controlSet.ႠႣ.LicenseKey = GenericHelpers.Ⴈ(10L, 4, 1816932865, 5);
		controlSet.ႠႣ.Name = GenericHelpers.Ⴈ(5L, 7, 1816932871, 8);
		buttonLayout.SetRowSpan(controlSet.ႠႣ, 2);
		resources.ApplyResources(this, GenericHelpers.Ⴈ(7L, 5, 1816932951, 3));
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(filterPanel);
		Controls.Add(controlSet.Ⴐ);
		DoubleBuffered = true;
		Name = System.Net.Sockets.SocketExtensions.Ⴍ(571640840, 3, null, 1);
		// ResumeLayout(false) applies no pending layout. Only detailsLayout is laid out at once,
		// through PerformLayout.
		controlSet.Ⴐ.ResumeLayout(false);
		detailsLayout.ResumeLayout(false);
		detailsLayout.PerformLayout();
		((System.ComponentModel.ISupportInitialize)controlSet.Ⴗ).EndInit();
		filterPanel.ResumeLayout(false);
		buttonLayout.ResumeLayout(false);
		ResumeLayout(false);
	}

	/// <summary>
	/// Both refresh handlers make the same call, so a button refresh and a grid filter refresh
	/// behave alike.
	/// </summary>
	private void HandleRefreshRequested(object b, System.EventArgs f)
	{
		RefreshGrid(true);
	}

	private void HandleGridRefreshFilter(object b, DevComponents.DotNetBar.SuperGrid.GridRefreshFilterEventArgs f)
	{
		RefreshGrid(true);
	}

	/// <summary>
	/// The handler stops if the args are null or the value read from them is null. changedHandler
	/// fires only after both checks pass, with this as sender and empty args.
	/// </summary>
	private void HandleRowDoubleClick(object b, DevComponents.DotNetBar.SuperGrid.GridRowDoubleClickEventArgs f)
	{
		if (f == null)
		{
			return;
		}
		if (ControlAccess.ႨႥ<DevComponents.DotNetBar.SuperGrid.GridRowEventArgs>(f, 137, 173) == null)
		{
			return;
		}
		System.Net.Sockets.SocketExtensions.ႰႠ<DevComponents.DotNetBar.SuperGrid.GridContainer>(ControlAccess.ႨႥ<DevComponents.DotNetBar.SuperGrid.GridRowEventArgs>(f, 60, 24), true, 262, 359);
		changedHandler?.Invoke(this, System.EventArgs.Empty);
	}

	/// <summary>
	/// The control is disabled and its cursor changed before the reload, so no input reaches the
	/// grid while data is loading. If ReloadAll throws, RefreshGrid is skipped and the grid keeps
	/// its old rows. The exception is logged and not rethrown. The finally block resets the cursor
	/// and re-enables the control on both paths. DoEvents then handles pending window messages
	/// before returning.
	/// </summary>
	private void HandleLoad(object b, System.EventArgs f)
	{
		Enabled = false;
		Cursor = ControlAccess.ႨႠ('¼', 171);
		ColorHelper.ႠႠ(537, 572);
		try
		{
			SymbolCatalog.ReloadAll(false);
			RefreshGrid(true);
		}
		catch (System.Exception k)
		{
			GenericHelpers.Ⴀ(172, 'ú').Error(k);
		}
		finally
		{
			Cursor = Cursors.Default;
			Enabled = true;
			Application.DoEvents();
		}
	}

	/// <summary>
	/// The handler is copied to a local first, so a handler removed between the null check and the
	/// call cannot turn into a null call. Unlike the double-click path, this passes on the caller's
	/// own sender and args.
	/// </summary>
	private void RaiseRowActivated(object b, System.EventArgs f)
	{
		EventHandler eventHandler = changedHandler;
		if (eventHandler != null)
		{
			eventHandler(b, f);
		}
	}

	/// <summary>
	/// Runs on every Enabled change, in either direction, and always passes false to the helper for
	/// the outer panel.
	/// </summary>
	private void HandleEnabledChanged(object b, System.EventArgs f)
	{
		ControlHelpers.ႷႷ<Control>(controlSet.Ⴐ, false, 702, 717);
	}

	/// <summary>
	/// Compares values by plain equality. For example, a record with CategoryID 3 matches only when
	/// selectedIndex is also 3.
	/// </summary>
	private bool MatchesSelectedCategory(PreloadedSymbolData b)
	{
		return b.CategoryID == selectedIndex;
	}

	/// <summary>
	/// Matches when controlSet.Ⴀ contains the record's CategoryID, so an empty set matches no
	/// record.
	/// </summary>
	private bool MatchesCategoryFilter(PreloadedSymbolData b)
	{
		return controlSet.Ⴀ.Contains(b.CategoryID);
	}

	/// <summary>
	/// The runtime runs this static constructor once, before the type is first used.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	static SymbolGridPanel()
	{
		System.Net.Sockets.SocketExtensions.Ⴀ();
	}

	/// <summary>
	/// b must be a MySqlConnection at run time, or the cast throws InvalidCastException. A null b
	/// casts without error and is passed to ReadSharedData as null.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static void LoadSharedData<T>(T b, char f, int k) where T : class
	{
		SymbolManagerConnector.Connection.ReadSharedData((MySqlConnection)(object)b);
	}
}
