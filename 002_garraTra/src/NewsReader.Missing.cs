// The settings command 033's news ribbon tab calls (MainRibbonForm.MenuSelections.cs OnNewsReaderOpen, through
// RibbonChart.RaiseSettingsClick) and no file held. The reader's one setting is the feed it loads (FeedAddress).
namespace garraTra
{
    public partial class NewsReader
    {
        /// <summary>Puts the cursor in the feed address box, the reader's one setting.</summary>
        public void CmdSettings_Click(object sender, System.EventArgs e)
        {
            // Not pinned by any caller or twin: the plainest body, the address box taking the input.
            tbAddress.Focus();
            tbAddress.SelectAll();
        }
    }
}
