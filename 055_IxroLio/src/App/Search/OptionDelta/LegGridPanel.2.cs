/*
 * Part of a user control that lists search legs in a grid beside a payoff preview and a symbol
 * field. Toolbar clicks and row double-clicks go to AddLeg, CloneLeg and RebuildLegs. Applying a
 * strategy stores it, pushes its filters and sort items into the editors, and refreshes results.
 * Opening the designer puts a StrategyEditorControl2 on the design panel and disables the
 * surrounding controls. OnDesignerChanged queues that editor's disposal, re-enables the controls
 * and redraws the title and preview.
 */
namespace App.Search.OptionDelta
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevComponents.DotNetBar.SuperGrid;
	using IxroLio.Search.Engine;

	internal sealed partial class LegGridPanel : UserControl
	{
		/// <summary>
		/// Scans rows in order and returns the Tag of the first row holding a SearchLeg, whether or
		/// not it is selected. Returns null when there are no rows or none holds a leg.
		/// </summary>
		private SearchLeg FindSelectedLeg()
		{
			if (grid.PrimaryGrid.Rows == null)
			{
				return null;
			}
			foreach (object item in grid.PrimaryGrid.Rows)
			{
				GridRow row = item as GridRow;
				if (row == null)
				{
					continue;
				}
				SearchLeg leg = row.Tag as SearchLeg;
				if (leg != null)
				{
					return leg;
				}
			}
			return null;
		}

		/// <summary>
		/// Renames the reference letter through the map; for {'A'→'C'}, 'A' becomes 'C' and 'B' is
		/// left unchanged.
		/// </summary>
		private void ResolveReferenceLeg(SearchReferenceLeg leg, Dictionary<char, char> letterMap)
		{
			if (leg == null || letterMap == null)
			{
				return;
			}
			if (letterMap.ContainsKey(leg.ReferenceLeg))
			{
				leg.ReferenceLeg = letterMap[leg.ReferenceLeg];
			}
		}

		private void OnGridRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
		{
			if (e == null || e.GridRow == null)
			{
				return;
			}
			// The clicked row becomes active before CloneLeg runs, the same call the save button
			// makes.
			grid.PrimaryGrid.SetActiveRow(e.GridRow);
			CloneLeg();
		}

		private void LayoutPanels(object sender, EventArgs e)
		{
			int height;
			// With the symbol field shown, at height 500, header 40 and splitter 10: preview is
			// round(450×0.6)=270, symbol field 280, bottom round(170×0.6)=102. Math.Round rounds
			// halves to even.
			if (TableLayoutHelper.ShowSymbolField())
			{
				bindings.SymbolField.Visible = true;
				height = ClientSize.Height;
				height -= bindings.HeaderPanel.Height;
				height -= bindings.FooterSplitter.Height;
				height = (int)Math.Round(height * 0.6);
				bindings.PayoffPreview.Height = height;
				bindings.SymbolField.Height = height + bindings.FooterSplitter.Height;
				height = ClientSize.Height;
				height -= bindings.HeaderPanel.Height;
				height -= bindings.FooterSplitter.Height;
				height -= bindings.SymbolField.Height;
				height = (int)Math.Round(height * 0.6);
				bottomPanel.Height = height;
			}
			else
			{
				bindings.SymbolField.Visible = false;
				height = ClientSize.Height;
				height -= bindings.HeaderPanel.Height;
				height -= bindings.FooterSplitter.Height;
				height = (int)Math.Round(height * 0.6);
				bindings.PayoffPreview.Height = height;
				bottomPanel.Height = height;
			}
			// The left pane takes half the width left after the splitter, e.g. (805−5)×0.5=400.
			int width = ClientSize.Width;
			width -= splitter.Width;
			width = (int)Math.Round(width * 0.5);
			leftPane.Width = width;
		}

		private void ApplyStrategy(SearchStrategy value)
		{
			// A null strategy clears the filters and sort items and hands null admin parameters to
			// the symbol field.
			SearchStrategyAdminParameters adminParameters = value != null ? value.AdminParameters : null;
			strategy = value;
			if (value != null)
			{
				filterEditor.Filters = value.Filters;
				bindings.ResultsStyle.SortItems = value.SortItems;
			}
			else
			{
				filterEditor.Filters = null;
				bindings.ResultsStyle.SortItems = null;
			}
			bindings.SymbolField.SetAdminParameters(ref adminParameters);
			RefreshResults();
		}

		private void SetMasterStrategy(SearchMasterStrategy value)
		{
			masterStrategy = value;
			bindings.SymbolField.MasterStrategy = value;
		}

		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			object leg = FindSelectedLeg();
			// Both items are enabled only when some row carries a leg.
			bindings.SelectAllMenuItem.Enabled = leg is SearchLeg;
			bindings.ClearMenuItem.Enabled = leg is SearchLeg;
		}

		private void OnRefreshClicked(object sender, EventArgs e)
		{
			AddLeg();
		}

		private void OnSaveClicked(object sender, EventArgs e)
		{
			CloneLeg();
		}

		private void OnExportClicked(object sender, EventArgs e)
		{
			RebuildLegs();
		}

		private void WireUpDesigner(object sender, EventArgs e)
		{
			HandlerContext context = new HandlerContext();
			context.Owner = this;
			// Without a strategy, no editor is created and the controls stay as they were.
			if (strategy == null)
			{
				return;
			}
			context.Target = new StrategyEditorControl2 { Strategy = strategy };
			context.Target.RemoveViewStateChanged(new EventHandler(OnDesignerChanged));
			context.Target.AddChanged(new EventHandler(context.OnSelectionChanged));
			SearchLegEditor.AddEventHandler(context.Target, new EventHandler(context.OnLegsChanged));
			// Places the editor at the apply button's top-left, converted from screen to
			// design-panel coordinates.
			context.Target.Location = designPanel.PointToClient(bindings.ApplyButton.PointToScreen(new Point(0, 0)));
			designPanel.Controls.Add(context.Target);
			context.Target.Show();
			context.Target.BringToFront();
			context.Target.Focus();
			// Passing false disables the menu, grid, name box and apply button while the editor is
			// open.
			SetBusy(false);
		}

		internal void SetBusy(bool enabled)
		{
			contextMenu.Enabled = enabled;
			grid.Enabled = enabled;
			bindings.NameTextBox.Enabled = enabled;
			bindings.ApplyButton.Enabled = enabled;
		}

		internal void InvokeWithBusy(UserControl control)
		{
			ControlDisposer disposer = new ControlDisposer();
			disposer.control = control;
			disposer.owner = this;
			try
			{
				// Disposal is queued on the UI thread instead of run inline. The finally
				// re-enables the controls even if BeginInvoke throws.
				BeginInvoke(new MethodInvoker(disposer.DisposeControl));
			}
			finally
			{
				SetBusy(true);
			}
		}

		internal void OnDesignerChanged(object sender, EventArgs e)
		{
			StrategyEditorControl2 editor = sender as StrategyEditorControl2;
			InvokeWithBusy(editor);
			bindings.TitleLabel.Text = strategy.Name;
			bindings.PayoffPreview.DrawPreview(strategy, false);
		}

		protected override void Dispose(bool disposing)
		{
			// The designer component container is released only on the explicit dispose path.
			if (disposing && bindings.Components != null)
			{
				bindings.Components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
