/*
 * Click handlers for this control's buttons and context-menu items, all built on the same shape.
 * Each handler passes its own button or item to RibbonOverSpreadView with false, calls
 * StrategyChartPanel.InvalidateControl and frmOptimizeParameter.UpdateControl on this control,
 * runs its action inside try, and sets that same item's Enabled to true in finally. An action does
 * one of three things: passes a string from a DecodeString call to Process.Start, passes one to
 * RibbonChart.OpenDocument, or calls a method on Controller. Several handlers choose between the
 * first two by comparing RibbonIcebergVolatilityFinder.GetLanguage with the language enum's
 * default value. The support handler also checks a permission first.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using calneVo;
using brameDor;
using brameDor.Forms;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class WelcomeControl : UserControl
    {
        private void OnGridSetupClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(brokerButtons.GridSetupButton, false, 'Ȝ', 'Ȋ');
            StrategyChartPanel.InvalidateControl<Control>(this, 175, 'á');
            frmOptimizeParameter.UpdateControl<Control>(this, 405, 'ǋ');
            try
            {
                // A GetLanguage result other than the enum's default sends one decoded string to
                // Process.Start. The default value sends a different string to
                // RibbonChart.OpenDocument instead.
                if (RibbonIcebergVolatilityFinder.GetLanguage('̖', '\u0378') != default(calneVo.LanguageSettings.Language))
                {
                    Process.Start(RibbonIcebergStrategyVolatilityCone.DecodeString(8, 655005998, null, null));
                }
                else
                {
                    RibbonChart.OpenDocument<string>(RibbonIcebergStrategyWhatIf.DecodeString(1, 3L, 1538807160, 22), 'ʓ', 646);
                }
            }
            finally
            {
                // This runs whichever branch was taken and even if it threw, so GridSetupButton
                // always ends with Enabled set to true.
                brokerButtons.GridSetupButton.Enabled = true;
            }
        }

        private void OnHistoryClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(brokerButtons.HistoryButton, false, 'ȕ', 'ȃ');
            StrategyChartPanel.InvalidateControl<Control>(this, 660, '˚');
            frmOptimizeParameter.UpdateControl<Control>(this, 153, 'Ç');
            try
            {
                // Takes no language check, unlike the grid setup and import handlers, so the same
                // document string is opened for every language.
                RibbonChart.OpenDocument<string>(SoundSettingsPanel.DecodeString(3, 683073885, 0L, '7'), 'ʿ', 682);
            }
            finally
            {
                brokerButtons.HistoryButton.Enabled = true;
            }
        }

        private void OnReportsClick(object sender, EventArgs e)
        {
            // SecondButton is a field of this control rather than a member of brokerButtons. Its
            // own finally still restores it.
            RibbonOverSpreadView.SetEnabled<Control>(SecondButton, false, '˯', '˹');
            StrategyChartPanel.InvalidateControl<Control>(this, 37, 'k');
            frmOptimizeParameter.UpdateControl<Control>(this, 611, 'Ƚ');
            try
            {
                // An exception from Process.Start leaves this method, but only after the finally
                // has reset SecondButton.
                Process.Start(RibbonIcebergStrategyVolatilityCone.DecodeString(6, 655006161, null, null));
            }
            finally
            {
                SecondButton.Enabled = true;
            }
        }

        private void OnExportClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(brokerButtons.ExportButton, false, '˗', 'ˁ');
            StrategyChartPanel.InvalidateControl<Control>(this, 246, '¸');
            frmOptimizeParameter.UpdateControl<Control>(this, 675, '˽');
            try
            {
                RibbonChart.OpenDocument<string>(RibbonOpen.DecodeString(6, 1269778620, null), 'ρ', 980);
            }
            finally
            {
                brokerButtons.ExportButton.Enabled = true;
            }
        }

        private void OnImportClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(brokerButtons.ImportButton, false, 'ƕ', 'ƃ');
            StrategyChartPanel.InvalidateControl<Control>(this, 944, 'Ͼ');
            frmOptimizeParameter.UpdateControl<Control>(this, 42, 't');
            try
            {
                // Uses the same language test as the grid setup handler, with its own pair of
                // decoded strings for the two branches.
                if (RibbonIcebergVolatilityFinder.GetLanguage('ě', 'ŵ') != default(calneVo.LanguageSettings.Language))
                {
                    Process.Start(RibbonIcebergStrategyWhatIf.DecodeString(4, 11L, 1538807210, 2));
                }
                else
                {
                    RibbonChart.OpenDocument<string>(CtlSettingsSpeech.DecodeString(775827112, 10L, 6), '˯', 762);
                }
            }
            finally
            {
                brokerButtons.ImportButton.Enabled = true;
            }
        }

        private void OnChartClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(chartButton, false, 'ɥ', 'ɳ');
            StrategyChartPanel.InvalidateControl<Control>(this, 280, 'Ŗ');
            frmOptimizeParameter.UpdateControl<Control>(this, 44, 'r');
            try
            {
                // The non-default language branch starts a process. The default branch opens a
                // document through RibbonChart.
                if (RibbonIcebergVolatilityFinder.GetLanguage('æ', '\u0088') != default(calneVo.LanguageSettings.Language))
                {
                    Process.Start(RibbonChartImages.DecodeString(8, '\u0090', 306868190));
                }
                else
                {
                    RibbonChart.OpenDocument<string>(RibbonChart.DecodeString(3, 2076730167, null), 'Ý', 200);
                }
            }
            finally
            {
                chartButton.Enabled = true;
            }
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            // overSpreadButtonC is the control handled here. The handler takes no branch and
            // always hands its decoded string to Process.Start.
            RibbonOverSpreadView.SetEnabled<Control>(overSpreadButtonC, false, 'ß', 'É');
            StrategyChartPanel.InvalidateControl<Control>(this, 631, 'ȹ');
            frmOptimizeParameter.UpdateControl<Control>(this, 745, 'ʷ');
            try
            {
                Process.Start(RibbonIcebergStrategyWhatIf.DecodeString(0, 2L, 1538807254, 0));
            }
            finally
            {
                overSpreadButtonC.Enabled = true;
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(refreshButton, false, 'ϯ', 'Ϲ');
            StrategyChartPanel.InvalidateControl<Control>(this, 111, '!');
            frmOptimizeParameter.UpdateControl<Control>(this, 141, 'Ó');
            try
            {
                // With no Controller the null-conditional call does nothing, yet refreshButton is
                // still reset to enabled.
                Controller?.LoadCointegrationResults();
            }
            finally
            {
                refreshButton.Enabled = true;
            }
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(saveButton, false, 'ʃ', 'ʕ');
            StrategyChartPanel.InvalidateControl<Control>(this, 349, 'ē');
            frmOptimizeParameter.UpdateControl<Control>(this, 353, 'Ŀ');
            try
            {
                // The click's sender and event args are passed on unchanged to OpenAccountPage.
                Controller?.OpenAccountPage(sender, e);
            }
            finally
            {
                saveButton.Enabled = true;
            }
        }

        private void OnMenuSettingsClick(object sender, EventArgs e)
        {
            // Menu items are ToolStripItems, not Controls, so this uses SetItemEnabled. The last
            // argument is an int here rather than a char.
            RibbonOverSpreadView.SetItemEnabled<ToolStripItem>(contextMenuItem, false, 'ɟ', 578);
            StrategyChartPanel.InvalidateControl<Control>(this, 853, '̛');
            frmOptimizeParameter.UpdateControl<Control>(this, 322, 'Ĝ');
            try
            {
                // Passes 1 to RebuildWatchlistUI. The trade menu handler passes 2 to the same
                // method.
                Controller?.RebuildWatchlistUI(1);
            }
            finally
            {
                contextMenuItem.Enabled = true;
            }
        }

        private void OnMenuTradeClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetItemEnabled<ToolStripItem>(brokerButtons.TradeMenuItem, false, 'ʗ', 650);
            StrategyChartPanel.InvalidateControl<Control>(this, 777, '͇');
            frmOptimizeParameter.UpdateControl<Control>(this, 277, 'ŋ');
            try
            {
                // Like the settings item, this only acts when Controller is non-null. The finally
                // re-enables TradeMenuItem either way.
                Controller?.RebuildWatchlistUI(2);
            }
            finally
            {
                brokerButtons.TradeMenuItem.Enabled = true;
            }
        }

        private void OnLockClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(lockButton, false, '́', '͗');
            StrategyChartPanel.InvalidateControl<Control>(this, 91, '\u0015');
            frmOptimizeParameter.UpdateControl<Control>(this, 257, 'ş');
            try
            {
                // Calls CreateStrategyControl with true. As elsewhere, a null Controller skips the
                // call.
                Controller?.CreateStrategyControl(true);
            }
            finally
            {
                lockButton.Enabled = true;
            }
        }

        private void OnSupportClick(object sender, EventArgs e)
        {
            // The permission check comes before anything else. When it fails, the method returns
            // without touching SupportButton or calling the invalidate and update helpers, so no
            // finally is needed on that path.
            if (!frmAccountsDetails.HasPermission(UserPermissions.BrokerTrading, 'S', 66))
            {
                return;
            }
            RibbonOverSpreadView.SetEnabled<Control>(brokerButtons.SupportButton, false, '\u0090', '\u0086');
            StrategyChartPanel.InvalidateControl<Control>(this, 757, 'ʻ');
            frmOptimizeParameter.UpdateControl<Control>(this, 919, 'ω');
            try
            {
                Controller?.OpenSupportPage();
            }
            finally
            {
                brokerButtons.SupportButton.Enabled = true;
            }
        }

        private void OnSpeechClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(tradeButtonB, false, '\u0380', 'Ζ');
            StrategyChartPanel.InvalidateControl<Control>(this, 361, 'ħ');
            frmOptimizeParameter.UpdateControl<Control>(this, 752, 'ʮ');
            try
            {
                // The language test decides between Process.Start and RibbonChart.OpenDocument.
                // tradeButtonB is reset in the finally after either one.
                if (RibbonIcebergVolatilityFinder.GetLanguage('Ǔ', 'ƽ') != default(calneVo.LanguageSettings.Language))
                {
                    Process.Start(RibbonOpen.DecodeString(3, 1269778540, null));
                }
                else
                {
                    RibbonChart.OpenDocument<string>(FrmNotifyFeatureTriggerLevels.DecodeString(0, null, 352863815, null), 'į', 314);
                }
            }
            finally
            {
                tradeButtonB.Enabled = true;
            }
        }

        private void OnTriggersClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled<Control>(brokerButtons.TriggersButton, false, '\u000B', '\u001D');
            StrategyChartPanel.InvalidateControl<Control>(this, 432, 'Ǿ');
            frmOptimizeParameter.UpdateControl<Control>(this, 689, '˯');
            try
            {
                // Always opens a document through RibbonChart, with no language branch.
                // TriggersButton is re-enabled afterwards even if that throws.
                RibbonChart.OpenDocument<string>(CtlSettingsSpeech.DecodeString(775827195, 9L, 5), 'ʜ', 649);
            }
            finally
            {
                brokerButtons.TriggersButton.Enabled = true;
            }
        }
    }
}
