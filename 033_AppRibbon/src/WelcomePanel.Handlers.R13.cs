// Written for the start's closure (R13): the click handlers WelcomePanel.Designer.cs wires and no file holds (R13).
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class WelcomePanel : UserControl
    {
        // Not pinned by any caller: the designer wires these eleven handlers (tutorial, support, release notes, docs,
        // forum, notice, setup, download, feedback, guide and contact buttons) and no file holds their bodies. Their
        // siblings in WelcomePanel.cs and WelcomePanel.2.cs each open a web page whose address is a decoder text or call
        // one owner method; nothing pins which page or method each of these serves (WelcomePanel.3.cs's five owner
        // handlers are wired by no designer and name none of these buttons), so they do nothing.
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

        private void OnNoticeButtonClick(object p, EventArgs e)
        {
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
