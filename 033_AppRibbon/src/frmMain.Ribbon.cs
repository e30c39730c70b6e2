/*
 * Keeps the ribbon's palette buttons and feature items in step with the main form.
 * ApplyPaletteSelection and SetPaletteItemChecked both call ResetPaletteChecks first, so the nine
 * palette buttons behave as a single-choice group. ApplyPaletteSelection also passes the choice on
 * to the active strategy control. PlayNotificationSound builds a sound path once, keeps it in the
 * static defaultTitle field and plays it. EnableFeatureItems and DisableFeatureItems set the same
 * items to opposite states.
 */
using System;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Workflow.Designer;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{
   internal sealed partial class MainRibbonForm : RibbonForm
   {
      private void ApplyPaletteSelection(ButtonItem button, PaletteItem paletteItem)
      {
         // A null button makes the method do nothing: no checks are cleared and nothing is
         // forwarded.
         bool flag = button == null;
         if (!flag)
         {
            AbstractPartControl abstractPartControl = this.GetStrategy();
            IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = abstractPartControl as IxroLio.Strategy.Controls.ctlStrategy;
            // The palette is applied only when the active part control is a ctlStrategy and the
            // context helper returns non-null for it; otherwise the current checks stay as they
            // are.
            bool flag2 = ctlStrategy != null && RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(ctlStrategy, 925, 918) != null;
            if (flag2)
            {
               // Clearing all nine buttons before checking the clicked one leaves exactly that
               // button checked.
               this.ResetPaletteChecks();
               button.Checked = true;
               ctlStrategy.WorkflowSelectPalette(paletteItem);
            }
         }
      }

      private void ResetPaletteChecks()
      {
         PaletteButtonGroup.ApplyButton.Checked = false;
         PaletteButtonGroup.CancelButton.Checked = false;
         PaletteButtonGroup.PauseButton.Checked = false;
         PaletteButtonGroup.ResetButton.Checked = false;
         PaletteButtonGroup.CloseButton.Checked = false;
         PaletteButtonGroup.ExpandButton.Checked = false;
         PaletteButtonGroup.CollapseButton.Checked = false;
         PaletteButtonGroup.OptimizeButton.Checked = false;
         PaletteButtonGroup.BacktestButton.Checked = false;
      }

      private void SetPaletteItemChecked(PaletteItem paletteItem)
      {
         // After the reset, each listed PaletteItem checks one button, so PaletteItem.End checks
         // OptimizeButton. A value not in the switch leaves all nine unchecked.
         this.ResetPaletteChecks();
         switch (paletteItem)
         {
            case PaletteItem.Pointer:
               PaletteButtonGroup.PauseButton.Checked = true;
               break;
            case PaletteItem.Start:
               PaletteButtonGroup.ResetButton.Checked = true;
               break;
            case PaletteItem.End:
               PaletteButtonGroup.OptimizeButton.Checked = true;
               break;
            case PaletteItem.Condition:
               PaletteButtonGroup.BacktestButton.Checked = true;
               break;
            case PaletteItem.Action:
               PaletteButtonGroup.CancelButton.Checked = true;
               break;
            case PaletteItem.GenericLink:
               PaletteButtonGroup.ApplyButton.Checked = true;
               break;
            case PaletteItem.YesLink:
               PaletteButtonGroup.CloseButton.Checked = true;
               break;
            case PaletteItem.NoLink:
               PaletteButtonGroup.ExpandButton.Checked = true;
               break;
            case PaletteItem.Junction:
               PaletteButtonGroup.CollapseButton.Checked = true;
               break;
         }
      }

      private static void PlayNotificationSound(string fileName)
      {
         if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(fileName, 34, 97))
         {
            return;
         }
         // defaultTitle is static, so the path is built on the first call and reused while it
         // stays non-empty. The file that plays comes from defaultTitle; fileName only decides
         // whether anything plays.
         if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(defaultTitle, 22, 85))
         {
            defaultTitle = RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(ctlWelcome.ResolveDataFeedName('Ƴ', 437), RibbonNew.DecodeString(3, null, 7, 1391152040), ctlWelcome.DecodeString(604962534, null, '\u008B', 5), 791, '̌');
         }
         // If the file check on the stored path fails, the method returns without creating a
         // player.
         if (!RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(defaultTitle, 628, 566))
         {
            return;
         }
         System.Media.SoundPlayer p = new System.Media.SoundPlayer(defaultTitle);
         // The player is disposed when the block exits, after Play has been called.
         using (p)
         {
            p.Play();
         }
      }

      /// <summary>
      /// Passes true to the state helpers for the chart, order and scanner bars and for the run and
      /// stop buttons, and disables the finder, save and export buttons.
      /// </summary>
      private void EnableFeatureItems(object sender, EventArgs e)
      {
         ComponentHelpers.ApplyControlState<Control>(PaletteButtonGroup.ChartBar, true, 633, 605);
         ComponentHelpers.ApplyControlState<Control>(PaletteButtonGroup.OrderBar, true, 917, 945);
         ComponentHelpers.ApplyControlState<Control>(PaletteButtonGroup.ScannerBar, true, 649, 685);
         RibbonChart.ConfigureBaseItem<BaseItem>(PaletteButtonGroup.RunButton, true, 870, '͆');
         RibbonChart.ConfigureBaseItem<BaseItem>(PaletteButtonGroup.StopButton, true, 430, 'Ǝ');
         ((BaseItem)PaletteButtonGroup.FinderButton).Enabled = false;
         ((BaseItem)PaletteButtonGroup.SaveButton).Enabled = false;
         ((BaseItem)PaletteButtonGroup.ExportButton).Enabled = false;
      }

      /// <summary>
      /// Gives each item the opposite state to EnableFeatureItems, so switching between the two
      /// handlers swaps which group is active.
      /// </summary>
      private void DisableFeatureItems(object sender, EventArgs e)
      {
         ComponentHelpers.ApplyControlState<Control>(PaletteButtonGroup.ChartBar, false, 28, 56);
         ComponentHelpers.ApplyControlState<Control>(PaletteButtonGroup.OrderBar, false, 908, 936);
         ComponentHelpers.ApplyControlState<Control>(PaletteButtonGroup.ScannerBar, false, 267, 303);
         RibbonChart.ConfigureBaseItem<BaseItem>(PaletteButtonGroup.RunButton, false, 916, 'δ');
         RibbonChart.ConfigureBaseItem<BaseItem>(PaletteButtonGroup.StopButton, false, 917, 'ε');
         ((BaseItem)PaletteButtonGroup.FinderButton).Enabled = true;
         ((BaseItem)PaletteButtonGroup.SaveButton).Enabled = true;
         ((BaseItem)PaletteButtonGroup.ExportButton).Enabled = true;
      }
   }
}
