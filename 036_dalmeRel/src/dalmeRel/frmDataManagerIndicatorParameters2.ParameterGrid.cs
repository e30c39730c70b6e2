/*
 * Fills an indicator-parameters dialog from a script found by name and writes the edited values
 * back when OK is clicked. BuildParameterGrid adds one grid row per script parameter and shows a
 * colour row for each output marked for display. OnOkClick builds a new scripted indicator from
 * the grid and rebuilds the primary indicator's series from the colour pickers. Both methods use
 * the same output position to index the colour arrays, so slot i in the dialog always belongs to
 * output i of the script. Shared state sits in indicatorState and the colorButtons array.
 */
using lorreRia;
using beeScripts;
using brameDor;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using Support;
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace dalmeRel
{
	public partial class frmDataManagerIndicatorParameters2 : DevComponents.DotNetBar.Metro.MetroForm
	{
		private void BuildParameterGrid(string scriptName)
		{
			// When the check on scriptName fails, the form text is set from a formatted resource
			// string that includes the script name, and building still goes on.
			if (!Resources.frmWatchlistLoadFromPortfolio.CheckPathValid<string>(scriptName, 'u', 39))
			{
				Resources.DataManagerUI2.SetControlText<string, Control>(this, Resources.ctlChart.FormatString<string, object>(Resources.frmDataManagerIndicatorParameters2.GetResourceString(), scriptName, 606, 'Ɇ'), 179, '\u0097');
			}
			string path = string.Empty;
			// The result is cast to IndicatorScript below, so this lookup has to return an
			// indicator script, or the cast throws.
			beeScripts.ScriptBase scriptBase = Resources.ctlChart.FindIndicator<string>(scriptName, ref path, 777, 865);
			ProgressForm.BeginGridUpdate<GridPanel>(GetPrimaryGridPanel<SuperGridControl>(this.indicatorState.ParameterGrid, 'ǉ', 385), 'o', 115);
			((CustomCollection<GridElement>)ChartSelectionForm.GetContainerRows<GridContainer>(GetPrimaryGridPanel<SuperGridControl>(this.indicatorState.ParameterGrid, 'ǰ', 440), 90, 127)).Clear();

			// Position of the current parameter. It is used to read the value at the same index
			// from the existing primary indicator's parameters.
			int num = 0;
			System.Collections.Generic.List<beeScripts.Param>.Enumerator enumerator = ((beeScripts.IndicatorScript)scriptBase).Params.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					beeScripts.Param current2 = enumerator.Current;
					GridRow gridRow = new GridRow();
					// Adds one empty cell for each grid column, so the name and value cells can be
					// reached by column below.
					IEnumerator enumerator2 = Resources.frmWatchlistLoadFromPortfolio.GetCollectionEnumerator<GridColumnCollection>(ProgressForm.GetColumns<GridPanel>(GetPrimaryGridPanel<SuperGridControl>(this.indicatorState.ParameterGrid, 'ƪ', 482), 831, '͍'), 648, 724) as IEnumerator;
					try
					{
						while (enumerator2.MoveNext())
						{
							_ = (GridColumn)enumerator2.Current;
							((CustomCollection<GridCell>)Resources.frmWatchlistMoneyManagement.GetGridCells<GridRow>(gridRow, 335, 'ş')).Add(new GridCell());
						}
					}
					finally
					{
						IDisposable disposable = enumerator2 as IDisposable;
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
					((CustomCollection<GridElement>)ChartSelectionForm.GetContainerRows<GridContainer>(GetPrimaryGridPanel<SuperGridControl>(this.indicatorState.ParameterGrid, 'ɒ', 538), 370, 343)).Add(gridRow);
					Resources.DataManagerUI2.SetGridCellValue<object, GridCell>(ChartSelectionForm.GetCellAtColumn<GridColumn, GridCellCollection>(Resources.frmWatchlistMoneyManagement.GetGridCells<GridRow>(gridRow, 191, '¯'), this.indicatorState.NameColumn, 'ï', 250), GetDeclarationName<beeScripts.Param>(current2 as beeScripts.Param, 206, '\u008E'), 971, 'ϛ');
					// When an indicator is being edited, its current value at the same position is
					// shown instead of the script default. This assumes both parameter lists share
					// order and length.
					if (this.indicatorState.PrimaryIndicator != null)
					{
						Resources.DataManagerUI2.SetGridCellValue<object, GridCell>(ChartSelectionForm.GetCellAtColumn<GridColumn, GridCellCollection>(Resources.frmWatchlistMoneyManagement.GetGridCells<GridRow>(gridRow, 893, 'ͭ'), this.indicatorState.TypeColumn, '\u0087', 146), Resources.DataManager.GetParamValue<beeScripts.Param>(this.indicatorState.PrimaryIndicator.Script.script.Params[num], 839, 845), 82, 'B');
					}
					else
					{
						Resources.DataManagerUI2.SetGridCellValue<object, GridCell>(ChartSelectionForm.GetCellAtColumn<GridColumn, GridCellCollection>(Resources.frmWatchlistMoneyManagement.GetGridCells<GridRow>(gridRow, 988, 'ό'), this.indicatorState.TypeColumn, 'Ό', 921), Resources.DataManager.GetParamValue<beeScripts.Param>(current2, 266, 256), 494, 'Ǿ');
					}
					num++;
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
			EndGridUpdate<GridPanel>(GetPrimaryGridPanel<SuperGridControl>(this.indicatorState.ParameterGrid, '\u001B', 83), 'Ǥ', 'ƌ');
			Resources.DataManager.SetItemSuspendLayout<BaseItem>(this.settingsTab, true, 310, 264);
			// Hides all eight output slots first, so slots left over from a script with more
			// outputs do not stay visible.
			for (int i = 0; i < 8; i++)
			{
				SetOutputVisible(i, false, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(frmDataManagerIndicatorParameters2), 5, 1935499199));
			}
			// Counts every output, shown or not, so a hidden output leaves its slot hidden rather
			// than shifting later outputs up.
			int num2 = 0;
			System.Collections.Generic.List<beeScripts.TIndicatorOutput>.Enumerator enumerator3 = ((beeScripts.IndicatorScript)scriptBase).Outputs.GetEnumerator();
			try
			{
				while (enumerator3.MoveNext())
				{
					beeScripts.TIndicatorOutput current = enumerator3.Current;
					if (Resources.frmWatchlistLoadFromPortfolio.GetShowInWatchlist<beeScripts.TIndicatorOutput>(current, 1019, 916))
					{
						SetOutputVisible(num2, true, string.Concat(scriptName, SettingsForm.DecodeString(124039473, 12L, 3), current.Name));
						if (this.indicatorState.SecondaryIndicator != null)
						{
							object obj2 = this.indicatorState.SecondaryIndicator.Series[num2];
							if (obj2 is lorreRia.IndicatorCell)
							{
								// A stored colour of 0 means no colour and becomes Transparent.
								// Any other value is read as ARGB.
								this.colorButtons[num2].SelectedColor = (obj2 as lorreRia.IndicatorCell).BackColor == 0 ? Color.Transparent : Color.FromArgb((obj2 as lorreRia.IndicatorCell).BackColor);
								this.indicatorState.ColorButtons[num2].SelectedColor = (obj2 as lorreRia.IndicatorCell).ForeColor == 0 ? Color.Transparent : Color.FromArgb((obj2 as lorreRia.IndicatorCell).ForeColor);
							}
						}
						else
						{
							// Without a secondary indicator, the background starts transparent and
							// the foreground takes the selectedColor field.
							this.colorButtons[num2].SelectedColor = Color.Transparent;
							this.indicatorState.ColorButtons[num2].SelectedColor = selectedColor;
						}
					}
					num2++;
				}
			}
			finally
			{
				enumerator3.Dispose();
			}
			this.settingsTab.SuspendLayout = false;
		}

		/// <summary>
		/// Shows or hides one output slot (label, background picker and foreground picker) and sets
		/// its caption.
		/// </summary>
		private void SetOutputVisible(int index, bool visible, string caption = "")
		{
			ProgressForm.SetVisible<Control>(this.indicatorState.ColorLabels[index], visible, 358, 335);
			ProgressForm.SetVisible<Control>(this.colorButtons[index], visible, 323, 362);
			ProgressForm.SetVisible<Control>(this.indicatorState.ColorButtons[index], visible, 418, 395);
			Resources.DataManagerUI2.SetControlText<string, Control>(this.indicatorState.ColorLabels[index], caption, 342, 'Ų');
			// Right-aligns the label against x = 270 after its text is set. For example, a width
			// of 80 gives Left = 190.
			this.indicatorState.ColorLabels[index].Left = 270 - this.indicatorState.ColorLabels[index].Width;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			// A successful check on lookupChars exits here, so the dialog is not accepted.
			if (Resources.frmWatchlistLoadFromPortfolio.CheckPathValid<string>(this.lookupChars, 'į', 381))
			{
				return;
			}
			if (this.indicatorState.PrimaryIndicator == null)
			{
				this.indicatorState.PrimaryIndicator = new lorreRia.DataManagerScriptedIndicator(new brameDor.ScriptedIndicator(this.lookupChars, (SuperGridControl)this.indicatorState.ParameterGrid));
			}
			else
			{
				// Replacing the script would otherwise lose the indicator's identity. The ID is
				// saved and put back so existing references to it still match.
				Guid id = this.indicatorState.PrimaryIndicator.ID;
				this.indicatorState.PrimaryIndicator.Script = new brameDor.ScriptedIndicator(this.lookupChars, (SuperGridControl)this.indicatorState.ParameterGrid);
				this.indicatorState.PrimaryIndicator.ID = id;
			}
			// Returning before DialogResult is set keeps the dialog open when the parameters do
			// not verify.
			if (!this.indicatorState.PrimaryIndicator.Script.VerifyParams())
			{
				return;
			}
			this.indicatorState.PrimaryIndicator.ShowParametersInTitles = this.ShowTitlesCheckBox.Checked;
			// Setting DialogResult closes the modal form once this handler returns. The series are
			// still rebuilt first.
			base.DialogResult = DialogResult.OK;
			this.indicatorState.PrimaryIndicator.Series.Clear();
			// Series hold only outputs marked for display. Index i picks the same colour pickers
			// that BuildParameterGrid filled for that output.
			for (int i = 0; i < this.indicatorState.PrimaryIndicator.Script.script.Outputs.Count; i++)
			{
				if (!Resources.frmWatchlistLoadFromPortfolio.GetShowInWatchlist<beeScripts.TIndicatorOutput>(this.indicatorState.PrimaryIndicator.Script.script.Outputs[i], 935, 968))
				{
					continue;
				}
				Color backColor = SettingsForm.GetSelectedColor<ColorPickerButton>(this.colorButtons[i], 96, 91);
				Color foreColor = SettingsForm.GetSelectedColor<ColorPickerButton>(this.indicatorState.ColorButtons[i], 355, 344);
				Resources.frmWatchlistLoadFromPortfolio.SetDefaultIndicatorColor<beeScripts.TIndicatorOutput>(this.indicatorState.PrimaryIndicator.Script.script.Outputs[i], foreColor, 'ʍ', 'ʭ');
				Properties.Resources.SetIndicatorBackColor<beeScripts.TIndicatorOutput>(this.indicatorState.PrimaryIndicator.Script.script.Outputs[i], backColor, 519, 'ɋ');
				// Each series cell stores the output name plus the foreground and background
				// colours as ARGB integers, the same form BuildParameterGrid reads back.
				this.indicatorState.PrimaryIndicator.Series.Add(new lorreRia.IndicatorCell(Resources.frmWatchlistMoneyManagement.GetScriptOutputName<brameDor.ScriptedIndicator>(this.indicatorState.PrimaryIndicator.Script, i, false, false, 'ʽ', 706), Properties.Resources.ToArgbValue(ref foreColor, 'Ě', 310), Properties.Resources.ToArgbValue(ref backColor, 'Ǭ', 448)));
			}
			// Notifies any subscriber, passing the secondary indicator. Nothing happens when there
			// is none.
			this.SubmitHandler?.Invoke(this, this.indicatorState.SecondaryIndicator);
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			// Closes the form through the helper without setting a dialog result.
			Resources.DataManagerUI2.CloseForm<Form>(this, 'Ǖ', 430);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The container is released only during an explicit dispose, and only if it was
				// created.
				if (this.Components != null)
				{
					this.Components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
