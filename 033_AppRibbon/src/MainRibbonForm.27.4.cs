/*
 * Handles the ribbon's palette selection, sound playback and the enabling of a fixed set of ribbon
 * items. ApplyPalette returns early unless it gets a button, the current strategy control is a
 * ctlStrategy, and a lookup on that control returns non-null. When all three hold, it clears the
 * palette buttons, marks the given one and passes the palette to the control. CheckPalette clears
 * the same buttons and marks one per PaletteItem value without calling the control. PlaySound
 * keeps a built path in the static lastStatusText field. DisableItems and EnableItems are mirrored
 * event handlers.
 */
using System;
using System.Media;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.Workflow.Designer;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void ApplyPalette(ButtonItem p, PaletteItem palette)
		{
			if (p == null)
			{
				return;
			}
			AbstractPartControl control = this.GetStrategyControl();
			// The `is` test is false for null as well as for other control types, so both cases
			// return before any button is touched.
			if (!(control is ctlStrategy))
			{
				return;
			}
			// A null result from this lookup also ends the method before ClearPaletteChecks runs,
			// so an aborted call leaves the previous marks as they were.
			if (StrategyChartPanel.GetStrategy<AbstractPartControl>(control as ctlStrategy, 485, 'Ǡ') == null)
			{
				return;
			}
			// Clearing runs before p is marked so that the earlier selection is reset first; in
			// the other order, clearing would also reset p's mark when p is one of the nine
			// cleared buttons.
			this.ClearPaletteChecks();
			RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(p, true, '\u0094', 158);
			((ctlStrategy)control).WorkflowSelectPalette(palette);
		}

		/// <summary>
		/// Resets nine palette buttons: six through the helper with false, and three by setting
		/// Checked directly. ApplyPalette and CheckPalette both call this before marking a single
		/// button.
		/// </summary>
		private void ClearPaletteChecks()
		{
			RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.RibbonBarTertiary, false, '˿', 757);
			RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.PaletteButton1, false, '̵', 831);
			RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.PaletteButton2, false, 'ɼ', 630);
			RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.MenuGroupA, false, '̞', 788);
			RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.MenuGroupB, false, 'Ň', 333);
			RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.MenuGroupC, false, 'w', 125);
			this.ChartSettings.AlertsGroupA.Checked = false;
			this.ChartSettings.AlertsGroupB.Checked = false;
			this.ChartSettings.AlertsGroupC.Checked = false;
		}

		private void CheckPalette(PaletteItem palette)
		{
			this.ClearPaletteChecks();
			// Button names do not follow the enum order: for example, Price maps to MenuGroupB and
			// StrategyTiny maps to MenuGroupC.
			switch (palette)
			{
			case PaletteItem.StrategyMedium:
				this.ChartSettings.RibbonBarTertiary.Checked = true;
				return;
			case PaletteItem.Dataflow:
				this.ChartSettings.PaletteButton1.Checked = true;
				return;
			case PaletteItem.Order:
				RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.PaletteButton2, true, '\u0095', 159);
				return;
			case PaletteItem.Date:
				RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.MenuGroupA, true, 'Ʊ', 443);
				return;
			case PaletteItem.Price:
				RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.MenuGroupB, true, 'ͮ', 868);
				return;
			case PaletteItem.Mathematic:
				RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.AlertsGroupA, true, '\u009A', 144);
				return;
			case PaletteItem.StrategyLarge:
				this.ChartSettings.AlertsGroupB.Checked = true;
				return;
			case PaletteItem.StrategySmall:
				RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.AlertsGroupC, true, 'Ͽ', 1013);
				return;
			case PaletteItem.StrategyTiny:
				RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.ChartSettings.MenuGroupC, true, 'å', 239);
				return;
			// A value with no case leaves all nine buttons cleared.
			default:
				return;
			}
		}

		private static void PlaySound(string file)
		{
			if (brameDor.Properties.Resources.IsNullOrEmpty<string>(file, '˴', 745))
			{
				return;
			}
			// The path is built only while the static cache is empty, using the file given on that
			// call. Later calls reuse the cached path even when they pass a different file.
			if (brameDor.Properties.Resources.IsNullOrEmpty<string>(MainRibbonForm.lastStatusText, 'ϡ', 1020))
			{
				MainRibbonForm.lastStatusText = GenericCaller.FormatText<string, string, string>(RibbonIcebergOptionsEvaluator3D.GetString(369, 256), RibbonChart.ConvertText(6, 2076729808, file), RibbonChartImages.GetString(8, '.', 306866201), 'ɧ', 556);
			}
			// Plays only when this check on the cached path passes; otherwise the method returns
			// without any sound or error.
			if (LanguageSelectorControl.PathExists<string>(MainRibbonForm.lastStatusText, 457, 477))
			{
				using (SoundPlayer soundPlayer = new SoundPlayer(MainRibbonForm.lastStatusText))
				{
					soundPlayer.Play();
				}
			}
		}

		/// <summary>
		/// Passes true to the helpers for the three ribbon bars and two tool items, and disables
		/// the three action items. EnableItems mirrors this with false and true, so any item added
		/// here needs a matching line there.
		/// </summary>
		private void DisableItems(object sender, EventArgs e)
		{
			RibbonOverSpreadView.ApplyControlState<Control>(this.ChartSettings.RibbonBarSecondary, true, 'Ħ', 'İ');
			RibbonOverSpreadView.ApplyControlState<Control>(this.ChartSettings.RibbonBarExtra, true, 'ĝ', 'ċ');
			RibbonOverSpreadView.ApplyControlState<Control>(this.ChartSettings.RibbonBarMain, true, '̇', '̑');
			RibbonIcebergStrategyVolatilityIndex.ApplyItemState<BaseItem>(this.ChartSettings.ToolItemA, true, 554, 568);
			RibbonIcebergStrategyVolatilityIndex.ApplyItemState<BaseItem>(this.ChartSettings.ToolItemB, true, 926, 908);
			this.ChartSettings.ActionItemA.Enabled = false;
			this.ChartSettings.ActionItemB.Enabled = false;
			this.ChartSettings.ActionItemC.Enabled = false;
		}

		private void EnableItems(object sender, EventArgs e)
		{
			RibbonOverSpreadView.ApplyControlState<Control>(this.ChartSettings.RibbonBarSecondary, false, '\u000C', '\u001A');
			RibbonOverSpreadView.ApplyControlState<Control>(this.ChartSettings.RibbonBarExtra, false, '<', '*');
			RibbonOverSpreadView.ApplyControlState<Control>(this.ChartSettings.RibbonBarMain, false, 'ͺ', 'ͬ');
			RibbonIcebergStrategyVolatilityIndex.ApplyItemState<BaseItem>(this.ChartSettings.ToolItemA, false, 86, 68);
			RibbonIcebergStrategyVolatilityIndex.ApplyItemState<BaseItem>(this.ChartSettings.ToolItemB, false, 609, 627);
			this.ChartSettings.ActionItemA.Enabled = true;
			this.ChartSettings.ActionItemB.Enabled = true;
			this.ChartSettings.ActionItemC.Enabled = true;
		}
	}
}
