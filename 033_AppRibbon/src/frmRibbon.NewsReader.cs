/*
 * Syncs the news ribbon's toggle buttons and search box with a news reader's last filter and
 * search text. ApplyNewsFilter first clears all five buttons, then checks the one mapped to
 * LastFilterType, and finally copies the last search text into the search box.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using garraTra;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        #region "TabNewsReader"

        internal sealed partial class NewsPanel
        {
            public RibbonTabItem NewsTab;
            public ButtonItem LoadButton;
            public ButtonItem SaveButton;
            public ButtonItem RefreshButton;
            public ButtonItem FilterButton;
            public ButtonItem ClearButton;
            public TextBoxItem SearchBox;

            /// <summary>
            /// Returns with no change when the reader is null; each missing button or search box is
            /// skipped on its own.
            /// </summary>
            public void ApplyNewsFilter(NewsReader pNewsReader)
            {
                if (pNewsReader is null)
                {
                    return;
                }

                // Clearing every button first leaves at most one checked after the switch.
                if (LoadButton != null)
                {
                    LoadButton.Checked = false;
                }
                if (SaveButton != null)
                {
                    SaveButton.Checked = false;
                }
                if (RefreshButton != null)
                {
                    RefreshButton.Checked = false;
                }
                if (FilterButton != null)
                {
                    FilterButton.Checked = false;
                }
                if (ClearButton != null)
                {
                    ClearButton.Checked = false;
                }

                // All checks ClearButton, Read and Archived both check SaveButton, Unread checks
                // FilterButton, and Starred checks LoadButton. RefreshButton is never checked
                // here, and a value outside these cases leaves every button cleared.
                switch (pNewsReader.LastFilterType)
                {
                    case NewsReader.FilterType.All:
                        if (ClearButton != null)
                        {
                            ClearButton.Checked = true;
                        }
                        break;
                    case NewsReader.FilterType.Read:
                        if (SaveButton != null)
                        {
                            SaveButton.Checked = true;
                        }
                        break;
                    case NewsReader.FilterType.Unread:
                        if (FilterButton != null)
                        {
                            FilterButton.Checked = true;
                        }
                        break;
                    case NewsReader.FilterType.Starred:
                        if (LoadButton != null)
                        {
                            LoadButton.Checked = true;
                        }
                        break;
                    case NewsReader.FilterType.Archived:
                        if (SaveButton != null)
                        {
                            SaveButton.Checked = true;
                        }
                        break;
                }

                // The search text is copied unchanged from the reader.
                if (SearchBox != null)
                {
                    SearchBox.Text = pNewsReader.LastSearchText;
                }
            }
        }
        #endregion

    }
}
