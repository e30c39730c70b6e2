/*
 * Shows the positions of a what-if plan in a read-only SuperGrid panel, one row per plan element.
 * The constructor builds the fixed set of fifteen tagged columns and the panel style through
 * ApplyGridStyle, which calls AddColumns. SetPlanItem stores the plan and rebuilds every row
 * through PopulateRows. ChooseColumns lets the user pick and order columns in a dialog, and
 * ApplyColumnSelection then shows only those columns in that order. Columns are matched to their
 * data by the ColumnId held in each column's GenericColumnTag, so the tags set in AddColumns must
 * stay in step with the switch in PopulateRows and the keys of ColumnNames.
 */
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.WhatIf;
using beeUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using IxroLio.Chain.Controls;

namespace OptionChainGrid
{

    internal sealed partial class WhatIfPlanGrid : GridPanel
    {
		/// <summary>
		/// Plan currently shown; null until SetPlanItem is called and set back to null on disposal,
		/// in which case PopulateRows leaves the grid empty.
		/// </summary>
		protected WhatIfPlanItem PlanItem;

        /// <summary>
        /// Columns and styling are created here, once per instance, so rows can be populated as
        /// soon as a plan is set.
        /// </summary>
        public WhatIfPlanGrid()
        {
            ApplyGridStyle(this);
        }

		/// <summary>
		/// What if plan
		/// </summary>
		public void SetPlanItem(WhatIfPlanItem c)
		{
			// The stored plan is only read, in RefreshRows; passing null clears every row, because
			// PopulateRows empties the grid before it checks the plan.
			this.PlanItem = c;
			RefreshRows();
		}

		protected override void Dispose(bool e)
		{
			if (e) //True means Dispose has been called directly by the user and disposes the managed resources
			{
				CtlSimpleChain.ResetGridContainer<GridContainer>(this, 269, '\u0131');
				// Drops the plan reference so the disposed panel no longer holds the plan's data.
				PlanItem = null;
			}

			base.Dispose(e);

		}

		/// <summary>
		/// Rebuilds all rows from scratch; rows are never updated in place.
		/// </summary>
		private void RefreshRows()
		{
			PopulateRows(this, PlanItem);
		}

		/// <summary>
		/// A null list leaves visibility and order unchanged, while an empty list hides every
		/// column.
		/// </summary>
		public void ApplyColumnSelection(List<ColumnId> element)
		{
			if (element == null)
				return;

			// Every column is hidden first, so any column not named in the list stays hidden.
			foreach (GridColumn item in this.Columns)
			{
				if (item is GridColumn)
					item.Visible = false;
			}
			// Next free display position; it rises only when a listed ColumnId matches a column,
			// so ids with no column leave no gap.
			int index = 0;
			foreach (ColumnId c in element)
			{
				GridColumn column = null;
				// Linear search for the column whose tag carries this id; the first match wins.
				foreach (GridColumn item in this.Columns)
				{
					if (item is GridColumn && item.Tag is GenericColumnTag tag)
					{
						if ((ColumnId)tag.columnID == c)
						{
							column = item;
							break;
						}
					}
				}
				if (column != null)
				{
					column.Visible = true;
					// For example, the list [Delta, Quantity] puts Delta at 0 and Quantity at 1. A
					// duplicate id moves its column to the later position and uses up one more
					// index.
					column.DisplayIndex = index++;
				}
			}
			// Hidden columns are numbered after the visible ones, so the display indexes run over
			// the whole range with no repeats; in the example above the other thirteen columns get
			// 2 to 14.
			foreach (GridColumn item in this.Columns)
			{
				if (!item.Visible)
					item.DisplayIndex = index++;
			}
		}


		/// <summary>
		/// Returns null when the dialog is cancelled or gives no result; otherwise it returns the
		/// ids in the order the dialog reports them. A null input starts the dialog with the full
		/// default set in the same order as AddColumns.
		/// </summary>
		public static List<ColumnId> ChooseColumns(List<ColumnId> input)
		{
			if (input == null)
			{
				input = new List<ColumnId>();
				input.Add(ColumnId.UnderlyingPrice);
				input.Add(ColumnId.VolatilityChange);
				input.Add(ColumnId.AnalysisDate);
				input.Add(ColumnId.Description);
				input.Add(ColumnId.Quantity);
				input.Add(ColumnId.AveragePrice);
				input.Add(ColumnId.Realized);
				input.Add(ColumnId.UnRealized);
				input.Add(ColumnId.ImpliedVolatility);
				input.Add(ColumnId.Delta);
				input.Add(ColumnId.Gamma);
				input.Add(ColumnId.Theta);
				input.Add(ColumnId.Vega);
				input.Add(ColumnId.Rho);
				input.Add(ColumnId.TimeValue);
			}

			var SelectableColumns = new List<Tuple<object, string>>();
			List<Tuple<object, string>> UnSelectableColumns = new List<Tuple<object, string>>();

			// The current selection is passed as the first list, and every ColumnId value as the
			// second. Any enum value without an entry in ColumnNames makes the indexer throw
			// KeyNotFoundException before the dialog opens.
			foreach (ColumnId item in input)
				SelectableColumns.Add(new Tuple<object, string>(item, ColumnNames[item]));

			foreach (ColumnId item in Enum.GetValues(typeof(ColumnId)).Cast<ColumnId>())
				UnSelectableColumns.Add(new Tuple<object, string>(item, ColumnNames[item]));

			var p = new frmChooseProperties(SelectableColumns, UnSelectableColumns);

			try
			{
				switch (p.ShowDialog())
				{
					case DialogResult.OK:
						if (p.result == null)
							return null;

						var list = new List<ColumnId>();
						// Item1 holds the boxed ColumnId put into the tuples above, so the cast
						// back gets the original id.
						foreach (var item in p.result)
							list.Add((ColumnId)item.Item1);
						return list;
					default:
						return null;
				}
			}
			finally
			{
				// The dialog is disposed on every path, including the early null returns inside
				// the switch.
				if (p is frmChooseProperties)
					((IDisposable)p).Dispose();
			}

		}

		#region Create Columns
		/// <summary>
		/// Columns are added before the styling, and the title row and group-by row are then made
		/// visible; a null panel is ignored.
		/// </summary>
		public static void ApplyGridStyle(GridPanel ctl)
		{
            if (ctl == null)
                return;

			AddColumns(ctl);
			// This font lives only for the using block; the bold title font is created from it as
			// a separate Font object, so it stays valid after this one is disposed.
			using (var CaptionFont = new Font(CtlSimpleChain.ReadResourceString(null, 2, 193703829), 9f, FontStyle.Regular, GraphicsUnit.Point, 0))
			{
				CtlSimpleChain.ႣႰ(ctl, CaptionFont, 663, 732);
				ctl.ExpandButtonType = ExpandButtonType.Square;
				var colorParameters = ChainHelpers.GetDefaultColorGeneratorParameters(989, 943);
				// The title text colour is one of two resolved colours, chosen by whether the
				// luminance of the default colour parameters is above 127.
				ctl.DefaultVisualStyles.TitleStyles.Default.TextColor = IxroLio.Chain.Forms.frmQuickComparison.Luminance(WhatIfSettings.ႰႭ(ref colorParameters, 806, '\u0373'), 466, 420) > 127
					? ctlQuickComparison.ResolveColor(234, '\u00C8')
					: ctlQuickComparison.ResolveColor(744, '\u02C9');
				ctl.DefaultVisualStyles.TitleStyles.Default.Font = new Font(CaptionFont, FontStyle.Bold);
				ctl.DefaultVisualStyles.TitleStyles.Default.Alignment = Alignment.MiddleCenter;
				ctl.DefaultVisualStyles.TitleStyles.Default.AllowWrap = Tbool.True;
				ctl.DefaultVisualStyles.TitleStyles.Default.BorderColor.All = Color.Black;
				ctl.DefaultVisualStyles.TitleStyles.Default.BorderPattern.All = LinePattern.None;
				ctl.DefaultVisualStyles.TitleStyles.Default.BorderThickness.All = 1;
				ctl.ShowRowHeaders = false;
				ctl.Title.Text = CtlSimpleChain.ReadResourceString(null, 2, 193703836);
				ctl.Title.Visible = true;
				ctl.GroupByRow.FilterImageVisibility = ImageVisibility.Never;
				ctl.GroupByRow.Visible = true;
			}
		}

        /// <summary>
        /// Builds fifteen column descriptions, all read-only and not auto-sized, and hands them to
        /// GenericColumnTag.CreateColumns. The ColumnId in each tag is what PopulateRows and
        /// ApplyColumnSelection use to find the column later.
        /// </summary>
        public static void AddColumns(GridPanel ctl)
        {
            if (ctl == null)
                return;

			// Create Columns
			var elementsToCreateColumns = new List<GenericColumnTag>();

			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.UnderlyingPrice, AutoSize = false, HeaderText = IxroLio.Chain.Forms.frmQuickComparison.Ⴜ(null, 14, 6, 1264984205), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.VolatilityChange, AutoSize = false, HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286974, null, 1), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleLeft, columnID = ColumnId.AnalysisDate, AutoSize = false, HeaderText = CtlSimpleChain.ReadResourceString(null, 4, 193703811), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleLeft, columnID = ColumnId.Description, AutoSize = false, HeaderText = ctlQuickComparison.DecodeString(966056100, null, 5), ReadOnly = true });
			// Quantity, Realized and UnRealized get their own cell types; PopulateRows stores
			// their raw values rather than preformatted strings.
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.Quantity, AutoSize = false, HeaderText = WhatIfSettings.Ⴍ(14L, 1052198702, 7), ReadOnly = true, CellType = typeof(QuantityGridCell) });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.AveragePrice, AutoSize = false, HeaderText = ctlQuickComparison.DecodeString(966056027, null, 5), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.Realized, AutoSize = false, HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175878, 5), ReadOnly = true, CellType = typeof(CurrencyGridCell) });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.UnRealized, AutoSize = false, HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175902, 0), ReadOnly = true, CellType = typeof(CurrencyGridCell) });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.ImpliedVolatility, AutoSize = false, HeaderText = WhatIfSettings.Ⴍ(3L, 1052198677, 3), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.Delta, AutoSize = false, HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175891, 4), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.Gamma, AutoSize = false, HeaderText = IxroLio.Chain.Forms.frmQuickComparison.Ⴜ(null, 23, 1, 1264984221), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.Theta, AutoSize = false, HeaderText = CtlSimpleChain.ReadResourceString(null, 8, 193703867), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.Vega, AutoSize = false, HeaderText = WhatIfSettings.Ⴍ(8L, 1052198665, 4), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.Rho, AutoSize = false, HeaderText = IxroLio.Chain.Forms.frmQuickComparison.Ⴜ(null, 4, 3, 1264984215), ReadOnly = true });
			elementsToCreateColumns.Add(new GenericColumnTag() { Alignment = Alignment.MiddleRight, columnID = ColumnId.TimeValue, AutoSize = false, HeaderText = CtlSimpleChain.ReadResourceString(null, 1, 193703866), ReadOnly = true });

			// When the panel is already attached to a SuperGrid, that grid's font is used;
			// otherwise a temporary font is created and disposed once the columns exist.
			if (ctl.SuperGrid != null)
			{
				GenericColumnTag.CreateColumns(ctl, elementsToCreateColumns, ctl.SuperGrid.Font);
				return;
			}

			using (var CaptionFont = new Font(CtlSimpleChain.ReadResourceString(null, 1, 193703830), 9f, FontStyle.Regular, GraphicsUnit.Point, 0))
			{
				GenericColumnTag.CreateColumns(ctl, elementsToCreateColumns, CaptionFont);
			}
        }

        #endregion


		#region Load 
		/// <summary>
		/// Clears and refills the panel inside BeginDataUpdate/EndDataUpdate. The finally block
		/// ends the update and redraws even after an early return or an exception. Exceptions are
		/// logged and not rethrown, so a failure partway leaves the rows added so far.
		/// </summary>
		public static void PopulateRows(GridPanel c, WhatIfPlanItem whatif)
		{
			if (c == null)
				return;
			try
			{
				c.BeginDataUpdate();

				// Rows are cleared before the null checks, so a missing plan, missing plan
				// conditions or missing element list all leave an empty grid.
				c.Rows.Clear();

				if (whatif == null)
					return;

				if (IxroLio.Chain.Properties.Resources.GetPlanConditions(whatif, 1001, '\u03FE') == null)
					return;

				if (whatif.Elements == null)
					return;

				var creationTime = IxroLio.Chain.Resources.Images.ReadCreationTime(whatif, 802, 893);
				// The title shows the plan's creation time, formatted with the current culture
				// because no format provider is passed.
				c.Title.Text = creationTime.ToString(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286879, null, 0));

				foreach (var e in whatif.Elements)
				{
					// Elements of any other type get no row, so the row count can be lower than
					// the element count.
					if (!(e is WhatIfPlanElement))
						continue;

					var r = new GridRow();
					// Cells are created before the row is added, and each cell is then filled
					// according to the ColumnId tag of its column.
					PropertyGridCell.AddRowCells(r, c, '\u00E0', 130);
					c.Rows.Add(r);

					foreach (GridCell item in r.Cells)
					{
						if (item == null || item.GridColumn == null)
							continue;

						if (!(item.GridColumn.Tag is GenericColumnTag tag))
							continue;

						switch ((ColumnId)tag.columnID)
						{
							// The underlying price, volatility change and analysis date come from
							// the plan conditions rather than the element. They therefore show the
							// same value on every row and are read again for each row.
							case ColumnId.UnderlyingPrice:
								double underlyingPrice = ctlQuickComparison.GetUnderlyingPrice(IxroLio.Chain.Properties.Resources.GetPlanConditions(whatif, 778, '\u031D'), 664, 650);
								item.Value = underlyingPrice.ToString(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286889, null, 0), CultureInfo.InvariantCulture);
								break;
							case ColumnId.VolatilityChange:
								double volatilityChange = IxroLio.Chain.Resources.ctlComparison.GetVolatilityChange(IxroLio.Chain.Properties.Resources.GetPlanConditions(whatif, 331, '\u015C'), 651, 659);
								item.Value = volatilityChange.ToString(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286907, null, 5), CultureInfo.InvariantCulture);
								break;
							case ColumnId.AnalysisDate:
								DateTime analysisDate = IxroLio.Chain.Controls.ctlWhatIfPlanner.GetAnalysisDate(IxroLio.Chain.Properties.Resources.GetPlanConditions(whatif, 776, '\u031F'), 805, 879);
								// Unlike the numeric columns, the date is formatted with the
								// current culture.
								item.Value = analysisDate.ToString(ctlQuickComparison.DecodeString(966056145, null, 8));
								break;
							case ColumnId.Description:
								item.Value = IxroLio.Chain.Forms.frmQuickComparison.GetSecurityName(e, 35, 's');
								break;
							case ColumnId.Quantity:
								// Stored unformatted so the QuantityGridCell column type handles
								// how it is shown.
								item.Value = e.Quantity;
								break;
							case ColumnId.AveragePrice:
								double averagePrice = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetAveragePrice(e, 565, 618);
								item.Value = averagePrice.ToString(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286888, null, 1), CultureInfo.InvariantCulture);
								break;
							case ColumnId.ImpliedVolatility:
								double impliedVolatility = ChainHelpers.GetImpliedVolatility(e, 773, ';');
								item.Value = impliedVolatility.ToString(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286905, null, 7), CultureInfo.InvariantCulture);
								break;
							case ColumnId.Delta:
								double delta = IxroLio.Chain.Controls.ctlWhatIfPlanner.GetElementDelta(e, '\u0345', '\u0328');
								// The numeric columns use InvariantCulture, so their decimal
								// separators do not follow the user's regional settings.
								item.Value = delta.ToString(ctlQuickComparison.DecodeString(966056003, null, 5), CultureInfo.InvariantCulture);
								break;
							case ColumnId.Gamma:
								double gamma = ctlQuickComparison.GetGamma(e, '\u0274', 617);
								item.Value = gamma.ToString(ctlQuickComparison.DecodeString(966056005, null, 3), CultureInfo.InvariantCulture);
								break;
							case ColumnId.Theta:
								item.Value = e.Theta.ToString(ctlQuickComparison.DecodeString(966056001, null, 7), CultureInfo.InvariantCulture);
								break;
							case ColumnId.Vega:
								item.Value = e.Vega.ToString(ctlQuickComparison.DecodeString(966056014, null, 8), CultureInfo.InvariantCulture);
								break;
							case ColumnId.Rho:
								item.Value = e.Rho.ToString(ctlQuickComparison.DecodeString(966056007, null, 1), CultureInfo.InvariantCulture);
								break;
							case ColumnId.TimeValue:
								item.Value = e.TimeValue.ToString(ctlQuickComparison.DecodeString(966056006, null, 0), CultureInfo.InvariantCulture);
								break;
							// Realized and UnRealized are stored as raw values for the
							// CurrencyGridCell columns.
							case ColumnId.Realized:
								item.Value = e.Realized;
								break;
							case ColumnId.UnRealized:
								item.Value = e.UnRealized;
								break;
						}
					}

					((GridElement)r).InvalidateRender();
				}

			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Runs on every path, so the BeginDataUpdate call above is always balanced.
				c.EndDataUpdate();
				((GridElement)c).InvalidateRender();
			}
		}
		#endregion


		/// <summary>
		/// Display names used by the column chooser dialog. It is keyed by ColumnId and holds one
		/// entry for each of the fifteen columns that AddColumns creates. It is filled once when
		/// the class is first used, so ChooseColumns can read it from its static context.
		/// </summary>
		private static readonly Dictionary<ColumnId, string> ColumnNames
			= new Dictionary<ColumnId, string>
		{
			{ ColumnId.AnalysisDate, CtlSimpleChain.ReadResourceString(null, 0, 193703855) },
			{ ColumnId.Description, CtlSimpleChain.ReadResourceString(null, 4, 193703899) },
			{ ColumnId.UnRealized, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175898, 4) },
			{ ColumnId.AveragePrice, ctlQuickComparison.DecodeString(966056024, null, 6) },
			{ ColumnId.Delta, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175888, 7) },
			{ ColumnId.Gamma, IxroLio.Chain.Forms.frmQuickComparison.Ⴜ(null, 1, 2, 1264984222) },
			{ ColumnId.ImpliedVolatility, ctlQuickComparison.DecodeString(966056008, null, 6) },
			{ ColumnId.Quantity, WhatIfSettings.Ⴍ(6L, 1052198700, 5) },
			{ ColumnId.Realized, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175872, 3) },
			{ ColumnId.Rho, IxroLio.Chain.Forms.frmQuickComparison.Ⴜ(null, 22, 6, 1264984210) },
			{ ColumnId.Theta, CtlSimpleChain.ReadResourceString(null, 3, 193703856) },
			{ ColumnId.TimeValue, CtlSimpleChain.ReadResourceString(null, 0, 193703867) },
			{ ColumnId.UnderlyingPrice, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286898, null, 5) },
			{ ColumnId.Vega, WhatIfSettings.Ⴍ(9L, 1052198670, 3) },
			{ ColumnId.VolatilityChange, CtlSimpleChain.ReadResourceString(null, 1, 193703875) }
		};

    }
}
