/*
 * Members of a results control that lists cointegration pairs in a grid. HasChildViews scans the
 * shared list of spread views for any whose pair belongs to this control, and GetTimeframe reads
 * the bar periodicity from the first pair or, failing that, the first symbol. A timer tick blinks
 * the date label and picks its colour from the theme's canvas luminance. ConfirmCancelCalculation
 * asks before cancelling a running calculation, and ChooseColumns runs on the GUI thread and opens
 * a column chooser built from the grid's current columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using App.Charting;
using calneVo;
using zalneBex;
using lorriTix.Resources.Classes;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using ast = lorriTix.Resources.Controls.ctlCointegrationResult;
using mainCommon = lorriTix.Resources.Forms.MainForm.Common_it;

namespace lorriTix
{
	public partial class ctlCointegrationResult : UserControl
	{
		public bool HasChildViews()
		{
			// Ownership is decided by reference: a view counts only if its pair's Parent is this
			// very control.
			foreach (ctlSpreadViewControl view in ctlSpreadViewControl.instances)
			{
				if (view != null && view.Pair != null && view.Pair.Parent == this)
				{
					return true;
				}
			}
			return false;
		}

		public void OnGetCalculationType(ref CointegrationCalculation calcType)
		{
			// A bitwise OR keeps any flags the caller has already set and adds the grid flag.
			calcType |= CointegrationCalculation.GRID;
		}

		public void GetTimeframe(out Periodicity periodicity, out int interval)
		{
			periodicity = Periodicity.Daily;
			interval = 1;
			// When Pairs is null, an empty list is created and _filteredResults points to that
			// same list.
			if (this.Pairs == null)
			{
				this.Pairs = new List<CointegrationPair>();
				this._filteredResults = this.Pairs;
			}
			if (this.Pairs.Count > 0)
			{
				CointegrationPair pair = this.Pairs[0];
				if (pair != null && pair.AssetA != null && pair.AssetA.selection != null)
				{
					periodicity = pair.AssetA.selection.Periodicity;
					interval = pair.AssetA.selection.Interval;
				}
				// When pairs exist, the method returns here even if the first pair has no
				// selection, so it keeps Daily/1 and does not fall back to symbols.
				return;
			}
			if (this.symbols != null && this.symbols.Count >= 1)
			{
				periodicity = this.symbols[0].Periodicity;
				interval = this.symbols[0].Interval;
			}
		}

		protected virtual void TimerRefresh_Tick(object sender, EventArgs e)
		{
			// The label toggles between empty and text on each tick; each clear raises the
			// counter, so after three clears the text stays on the label.
			if (this.lblDateTime.Text.Length < 1)
			{
				this.lblDateTime.Text = ast.GetTextU();
			}
			else if (this.timerRefreshCounter < 3)
			{
				this.lblDateTime.Text = string.Empty;
				this.timerRefreshCounter++;
			}
			MetroColorGeneratorParameters metroColorGeneratorParameters = ctlSpreadViewStategy.GetMetroColorParameters(668, 714);
			// A canvas luminance above 127 counts as light and gets dark text; anything else gets
			// orange.
			if (metroColorGeneratorParameters.CanvasColor.Luminance() > 127)
			{
				this.lblDateTime.ForeColor = Color.MidnightBlue;
				return;
			}
			this.lblDateTime.ForeColor = Color.Orange;
		}

		private void ConfirmCancelCalculation(object sender, EventArgs e)
		{
			// The calculation is cancelled only when the dialog returns Custom1; any other result
			// leaves it running.
			if (mainCommon.ShowLocalizedTaskDialog<string, string, string, string, string, IWin32Window>(ast.GetTextE(), ast.GetTextC(), new string[]
			{
				ast.GetTextF(),
				ast.GetTextD()
			}, null, Resources.Classes.Filters.DecodeCachedString(2, 31, null, 1323793328), Resources.Classes.Filters.DecodeCachedString(0, 13, null, 1323793330), false, Resources.Classes.Filters.DecodeCachedString(4, 19, null, 1323793334), 142, '§') != (int)eTaskDialogResult.Custom1)
			{
				return;
			}
			if (this.cancellation != null)
			{
				this.cancellation.Cancel(false);
			}
		}

		private void HideLegend(object sender, EventArgs e)
		{
			this.pnlLegend.Visible = false;
		}

		public void ChooseColumns()
		{
			if (Thread.CurrentThread.ManagedThreadId != this.m_guiThreadID)
			{
				// Off the GUI thread, this marshals to HandleChooseColumns through Invoke and
				// returns without touching the grid.
				base.Invoke(new MethodInvoker(this.HandleChooseColumns));
				return;
			}
			try
			{
				int num = 0;
				SortedList<string, GridColumn> sortedList = new SortedList<string, GridColumn>();
				SortedList<int, GridColumn> sortedList2 = new SortedList<int, GridColumn>();
				SortedList<int, GridColumn> unassignedColumns = new SortedList<int, GridColumn>();
				int num2 = 0;
				foreach (GridColumn gridColumn in this.grd.PrimaryGrid.Columns)
				{
					if (gridColumn == null)
					{
						continue;
					}
					// Frozen columns are only counted; they are left out of both lists passed to
					// the dialog.
					if (Resources.Classes.AssetInternalPosition.IsColumnFrozen(gridColumn, 610, 'Ȳ'))
					{
						num++;
						continue;
					}
					if (gridColumn.Visible)
					{
						int displayIndex;
						// Visible columns without a display index get 0, 1, 2… in enumeration
						// order and are placed after the columns with real display indexes.
						if (gridColumn.DisplayIndex < 0)
						{
							displayIndex = num2;
							num2++;
							unassignedColumns.Add(displayIndex, gridColumn);
						}
						else
						{
							displayIndex = gridColumn.DisplayIndex;
							sortedList2.Add(displayIndex, gridColumn);
						}
					}
					// Every non-frozen column, hidden or not, goes into the header-sorted list.
					// SortedList.Add throws on a duplicate header or display index, and the catch
					// below then logs it and shows no dialog.
					sortedList.Add(gridColumn.HeaderText, gridColumn);
				}
				// Example: display indexes 2 and 5 give an offset of 6, so unassigned keys 0 and 1
				// become 6 and 7.
				int unassignedOffset = sortedList2.Count == 0 ? 0 : sortedList2.Keys[sortedList2.Count - 1] + 1;
				foreach (KeyValuePair<int, GridColumn> unassigned in unassignedColumns)
				{
					sortedList2.Add(unassignedOffset + unassigned.Key, unassigned.Value);
				}
				List<GridColumn> list = new List<GridColumn>();
				List<GridColumn> list2 = new List<GridColumn>();
				foreach (KeyValuePair<string, GridColumn> keyValuePair in sortedList)
				{
					list.Add(keyValuePair.Value);
				}
				foreach (KeyValuePair<int, GridColumn> keyValuePair2 in sortedList2)
				{
					list2.Add(keyValuePair2.Value);
				}
				using (frmDataManagerColumns_dotnetbar dialog = new frmDataManagerColumns_dotnetbar(list, list2))
				{
					ctlSpreadViewTechnical.SetHasDefault(dialog, true, 741, 'ʯ');
					dialog.FrozenColumns = num;
					dialog.OnDialogSubmit += new EventHandler<EventArgs>(this.OnChooseColumnsCompleted);
					DialogResult dialogResult = dialog.ShowDialog();
					// A Retry result loads a saved layout from under the common application data
					// folder, but only if that file exists.
					if (dialogResult == DialogResult.Retry)
					{
						string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.Classes.Filters.DecodeCachedString(7, 8, null, 1323792846), PairChartControl.DecodeString(1, 34842758, 4, typeof(SpreadChartControl3)), Resources.Classes.Filters.DecodeCachedString(3, 23, null, 1323792889));
						if (File.Exists(text))
						{
							this.LoadColumnLayout(text);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}
	}
}
