/*
 * A WinForms user control that lists the legs of one search strategy in a read-only grid, one row
 * per leg, and keeps a name box, a title and a payoff preview in step with that grid. The
 * constructor builds the columns, binds the shared parameters and, when the index falls inside the
 * parameters' strategy list, applies that strategy and collapses part of the layout.
 * RefreshResults rebuilds every row from the strategy's legs and then raises the Changed event
 * kept in the bindings object. Callers subscribe to that event and to ParametersChanged through
 * lock-free add and remove methods.
 */
using global::beeUI;
using global::zalneBex;
using global::DevComponents.DotNetBar;
using global::DevComponents.DotNetBar.SuperGrid;
using global::DevComponents.DotNetBar.SuperGrid.Style;
using global::IxroLio.Search.Engine;
using global::IxroLio.Search.UI.Resources;
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Drawing;
using global::System.Linq;
using global::System.Threading;
using global::System.Windows.Forms;

namespace App.Search.OptionDelta;
#nullable disable

sealed partial class LegGridPanel : UserControl
{
	private SearchStrategy strategy;
	private SearchMasterStrategy masterStrategy;
	private beeUI.beeSuperGrid grid;
	private global::System.Windows.Forms.OpenFileDialog openFileDialog;
	private global::System.Windows.Forms.SaveFileDialog exportDialog;
	private global::System.Windows.Forms.ContextMenuStrip contextMenu;
	private ColumnStyleHelper filterEditor;
	private global::DevComponents.DotNetBar.PanelEx designPanel;
	private global::DevComponents.DotNetBar.ExpandableSplitter splitter;
	private global::DevComponents.DotNetBar.PanelEx leftPane;
	private global::DevComponents.DotNetBar.PanelEx rightPanel;
	private global::DevComponents.DotNetBar.PanelEx bottomPanel;
	/// <summary>
	/// The properties, the event methods and RefreshResults use bindings without a null check.
	/// </summary>
	private SearchStrategyPanel.ComponentFields bindings;

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public SearchParameters Parameters
	{
		get => bindings.Parameters;
		set
		{
			bindings.Parameters = value as SearchParameters;
			// The symbol field gets the same parameter object, so both edit one shared set.
			bindings.SymbolField.Parameters = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public SearchStrategy Strategy => strategy;

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public SearchMasterStrategy MasterStrategy
	{
		get => masterStrategy;
		// Assignment goes through SetMasterStrategy rather than writing the field directly.
		set => SetMasterStrategy(value);
	}

	public void AddStatusChanged(EventHandler<string> handler)
	{
		// Builds a combined delegate and publishes it only if the field still holds the one read.
		// If another thread swapped it meanwhile, CompareExchange returns the newer delegate and
		// the loop retries with that one, so concurrent subscriptions are not lost.
		EventHandler<string> current = bindings.ParametersChanged;
		EventHandler<string> previous;
		do
		{
			previous = current;
			EventHandler<string> combined = (EventHandler<string>)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref bindings.ParametersChanged, combined, previous);
		}
		while (!ReferenceEquals(current, previous));
	}

	public void RemoveStatusChanged(EventHandler<string> handler)
	{
		EventHandler<string> current = bindings.ParametersChanged;
		EventHandler<string> previous;
		do
		{
			previous = current;
			// Removing a handler that is not subscribed gives back the same list, so the swap
			// succeeds with no change.
			EventHandler<string> remaining = (EventHandler<string>)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref bindings.ParametersChanged, remaining, previous);
		}
		while (!ReferenceEquals(current, previous));
	}

	public void AddFinished(EventHandler handler)
	{
		// Same loop for Changed, which RefreshResults raises once it finishes.
		EventHandler current = bindings.Changed;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref bindings.Changed, combined, previous);
		}
		while (!ReferenceEquals(current, previous));
	}

	public void RemoveFinished(EventHandler handler)
	{
		EventHandler current = bindings.Changed;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref bindings.Changed, remaining, previous);
		}
		while (!ReferenceEquals(current, previous));
	}

	public LegGridPanel(ref SearchParameters parameters, int index)
	{
		InitializeComponent();
		InitializeColumns();
		grid.Font = Font;
		SearchOptionDeltaPanel.SetGridPanelFlags(grid.PrimaryGrid, false, 'ĕ', 'ć');
		SearchOptionDeltaPanel.SetGridPanelFlags(grid.PrimaryGrid, true, 'ʪ', 'ʹ');
		SearchUI.Ⴈ<GridContainer>(grid.PrimaryGrid, false, '̦', 856);
		TableLayoutHelper.ႤႤ<GridPanel>(grid.PrimaryGrid, false, 87, 57);
		grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
		grid.PrimaryGrid.NoRowsText = SearchUI.ႠႠႼ();
		grid.RowDoubleClick += OnGridRowDoubleClick;
		// Parameters is bound before the guards. A null list or an out-of-range index, such as 3
		// with three strategies, therefore leaves the panel bound but with no strategy applied.
		Parameters = parameters;
		if ((parameters is null) || (parameters.Strategies is null))
		{
			return;
		}
		if ((index < 0) || (index >= parameters.Strategies.Count))
		{
			return;
		}
		ApplyStrategy(parameters.Strategies[index]);
		MoneynessRangeEditor.ႭႳ<Control>(bindings.StatusLabel, false, 'Ç', 239);
		MoneynessRangeEditor.ႭႳ<Control>(bindings.NameTextBox, false, 'Į', 262);
		MoneynessRangeEditor.ႭႳ<Control>(bindings.ApplyButton, false, 'ɺ', 594);
		// Zero widths hide the first three layout columns, and the header row and panel get fixed
		// heights of 20 and 22.
		bindings.LayoutPanel.ColumnStyles[0].Width = 0f;
		bindings.LayoutPanel.ColumnStyles[1].Width = 0f;
		bindings.LayoutPanel.ColumnStyles[2].Width = 0f;
		bindings.LayoutPanel.RowStyles[1].Height = 20f;
		bindings.HeaderPanel.Height = 22;
		bindings.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
	}

	private void InitializeColumns()
	{
		// Four read-only columns in the order Index, Type, Quantity, Description, each tied to a
		// ColumnId.
		List<GenericColumnTag> columns = new()
		{
		new()
		{
		columnID = LegGridPanel.ColumnId.Index,
		HeaderText = SearchUI.ႠႠႷ(),
		Alignment = Alignment.MiddleCenter,
		ReadOnly = true
		},
		new()
		{
		columnID = LegGridPanel.ColumnId.Type,
		HeaderText = SearchUI.ႠႠႣ(),
		Alignment = Alignment.MiddleLeft,
		ReadOnly = true
		},
		new()
		{
		columnID = LegGridPanel.ColumnId.Quantity,
		HeaderText = SearchUI.ႠႠႰ(),
		Alignment = Alignment.MiddleRight,
		ReadOnly = true
		},
		new()
		{
		columnID = LegGridPanel.ColumnId.Description,
		HeaderText = SearchUI.ႠႠႥ(),
		Alignment = Alignment.MiddleLeft,
		ReadOnly = true
		}
		};
		GenericColumnTag.CreateColumns(grid.PrimaryGrid, columns, Font);
	}

	internal void RefreshResults()
	{
		// With no strategy or no legs, the grid, title and preview are left as they are and
		// Changed is not raised.
		if (strategy is null)
		{
			return;
		}
		if (strategy.Legs is null)
		{
			return;
		}
		bindings.NameTextBox.Text = LegEditor.GetStrategyName(strategy, 447, 398);
		bindings.TitleLabel.Text = LegEditor.GetStrategyName(strategy, 746, 729);
		// EndDataUpdate sits in the finally block, so the grid always leaves update mode even if
		// building a row throws.
		grid.PrimaryGrid.BeginDataUpdate();
		try
		{
			grid.PrimaryGrid.Rows.Clear();
			// Legs are shown in ascending key order; items that are not SearchLeg are skipped.
			foreach (object item in strategy.Legs.OrderBy(entry => entry.Ⴐ))
			{
			if (!(item is SearchLeg leg))
			{
				continue;
			}

			GridRow row = new();
			// The Tag keeps the leg with its row.
			row.Tag = leg;
			grid.PrimaryGrid.Rows.Add(row);
			CreateGridRowCells(row, grid.PrimaryGrid, 'g', '~');
			PopulateRow(row, leg);
			}
		}
#pragma warning disable CA1031
		catch (Exception ex)
		{
			// Errors are logged and swallowed. The finally block still sizes the columns, redraws
			// the preview and raises Changed, so subscribers hear even about a partial rebuild.
			Logger.Iceberg.Error(ex);
		}
#pragma warning restore CA1031
		finally
		{
			beeUI.GridStyle.AutoSizeColumns(grid.PrimaryGrid, Font);
			grid.PrimaryGrid.EndDataUpdate();
			bindings.PayoffPreview.DrawPreview(strategy, false);
			EventHandler handler;
			// Copying the delegate to a local first means a handler removed on another thread
			// cannot leave it null between the check and the call.
			if ((handler = bindings.Changed) is not null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
