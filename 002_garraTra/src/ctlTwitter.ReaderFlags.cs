/*
 * Holds the per-element date flags and the RSS date element names that FeedXmlReader sets in
 * IsStartElement and reads in ReadString, plus a helper that sets a control's Enabled property.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using PrinoTec;
using PrinoTec.EasyScript;
using TweetSharp;
using DataFeed;

namespace garraTra
{
    public partial class ctlTwitter
    {
        internal static void SetEnabledState<T0>(T0 control, bool enabled, int key1, int key2) where T0 : Control
        {
            control.Enabled = enabled;
        }

        internal sealed partial class ReaderFlags
        {
            /// <summary>
            /// Cleared on each start element; at most one of the two flags is true at a time.
            /// </summary>
            public bool IsRssDate;
            public bool IsAtomDate;
            /// <summary>
            /// Element names that are compared with each start element name to detect an RSS date.
            /// </summary>
            public List<string> RssDateElements;
        }
    }
}
