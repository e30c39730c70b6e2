/*
 * Shows on the ribbon's connection items whether particular data feeds are connected.
 * UpdateConnectionItems runs two checks, one for an IB feed and one for a Saxo Bank feed. It
 * applies the IB result to the connect button and the Saxo result to the disconnect button's
 * Enabled state. The checks look up DataManager.ConnectedDataFeeds each time they run, so calling
 * UpdateConnectionItems again refreshes the items.
 */
using System;
using DevComponents.DotNetBar;
using DataFeed;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed class AlertBarState
        {
            public DevComponents.DotNetBar.RibbonTabItem ConnectionTab;
            public DevComponents.DotNetBar.RibbonBar ConnectionBar;
            public DevComponents.DotNetBar.ItemContainer ConnectionContainer;
            public DevComponents.DotNetBar.ButtonItem ConnectButton;
            public DevComponents.DotNetBar.ButtonItem DisconnectButton;

            public void UpdateConnectionItems()
            {
                if (ConnectButton != null)
                {
                    // The delegate is built on the first call and stored in a static field, so
                    // later calls reuse it. It is bound to the shared Instance.
                    Func<bool> ibCheck = ImageResourceKey.IbFeedCheck ?? (ImageResourceKey.IbFeedCheck = new Func<bool>(ImageResourceKey.Instance.IsIbFeedConnected));
                    frmOldFileFormatNotification.ႤႤ<DevComponents.DotNetBar.BaseItem>(ConnectButton, ibCheck.Invoke(), 916, 'Ϝ');
                }

                if (DisconnectButton != null)
                {
                    Func<bool> saxoCheck = ImageResourceKey.SaxoFeedCheck ?? (ImageResourceKey.SaxoFeedCheck = new Func<bool>(ImageResourceKey.Instance.IsSaxoFeedConnected));
                    ((DevComponents.DotNetBar.BaseItem)DisconnectButton).Enabled = saxoCheck.Invoke();
                }
            }

            [Serializable]
            internal sealed class ImageResourceKey
            {
                /// <summary>
                /// Shared instance that the cached delegates are bound to.
                /// </summary>
                public static readonly ImageResourceKey Instance = new ImageResourceKey();
                public static Func<bool> IbFeedCheck;
                public static Func<bool> SaxoFeedCheck;

                public ImageResourceKey()
                {
                }

                /// <summary>
                /// Returns true only when the connected-feeds table has an entry for the looked-up
                /// key and that entry is an IB.IBDataFeed. A missing key or a null entry gives
                /// false.
                /// </summary>
                internal bool IsIbFeedConnected()
                {
                    IDataFeed feed;

                    if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(RibbonWindow.Ⴍ(typeof(ChartSelectionLauncher), 2043846155, 7), out feed))
                    {
                        feed = null;
                    }

                    if (feed == null)
                    {
                        return false;
                    }

                    return feed is IB.IBDataFeed;
                }

                /// <summary>
                /// Uses the same lookup as IsIbFeedConnected with its own key, and returns true
                /// only for a SaxoBank.SaxoBank feed.
                /// </summary>
                internal bool IsSaxoFeedConnected()
                {
                    IDataFeed feed;

                    if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(frmOptimizeParameter.Ⴓ(265560872, null, 4), out feed))
                    {
                        feed = null;
                    }

                    if (feed == null)
                    {
                        return false;
                    }

                    return feed is SaxoBank.SaxoBank;
                }
            }
        }
    }
}
