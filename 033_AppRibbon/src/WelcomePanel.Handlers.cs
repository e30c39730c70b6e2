// The click handlers WelcomePanel.Designer.cs wires and no other file holds.
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class WelcomePanel : UserControl
    {
        // Not pinned by any caller: the designer wires these ten handlers (tutorial, support, release notes, docs, forum, setup,
        // download, feedback, guide and contact buttons) and no file holds their bodies. Their siblings in WelcomePanel.cs and
        // WelcomePanel.ButtonHandlers.cs each open a web page whose address is hidden text or call one owner method; nothing pins which page or
        // method each of these serves (WelcomePanel.Wrappers.cs's owner handlers serve the buttons' open actions), so they do nothing.
        private void OnTutorialButtonClick(object p, EventArgs e)
        {
        }

        private void OnSupportButtonClick(object p, EventArgs e)
        {
        }

        private void OnReleaseNotesButtonClick(object p, EventArgs e)
        {
        }

        private void OnDocsButtonClick(object p, EventArgs e)
        {
        }

        private void OnForumButtonClick(object p, EventArgs e)
        {
        }

        // The portfolio tile: as each tile's click creates what its open action (WelcomePanel.Wrappers.cs) opens from a file (a chart,
        // a watchlist, a strategy), this one's open action imports portfolio files (OnExportClick, ShowOpenDialog) and its click
        // opens a new portfolio panel (OpenPortfolioPanel), with the same disable, refresh and hide steps as its siblings.
        private void OnNoticeButtonClick(object p, EventArgs e)
        {
            WelcomeButtonSet.noticeButton.Enabled = false;
            brameDor.frmConnectDataFeed.InvalidateControl(this, '\u01CC', '\u01C1');
            brameDor.MainWindowWorkspace.HideControl(this, 211, '\u009B');
            try
            {
                owner?.OpenPortfolioPanel();
            }
            finally
            {
                WelcomeButtonSet.noticeButton.Enabled = true;
            }
        }

        private void OnSetupButtonClick(object p, EventArgs e)
        {
        }

        private void OnDownloadButtonClick(object p, EventArgs e)
        {
        }

        private void OnFeedbackButtonClick(object p, EventArgs e)
        {
        }

        private void OnGuideButtonClick(object p, EventArgs e)
        {
        }

        private void OnContactButtonClick(object p, EventArgs e)
        {
        }
    }
}
