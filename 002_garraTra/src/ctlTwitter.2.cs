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
        /// <summary>
        /// Flags shared with the reader; IsRssDate and IsAtomDate describe only the element most
        /// recently checked by IsStartElement.
        /// </summary>
        internal sealed partial class ReaderFlags
        {
            public bool IsRssDate;
            public bool IsAtomDate;
            public List<string> RssDateElements;
        }
    }
}
