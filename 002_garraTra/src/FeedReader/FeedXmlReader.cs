/*
 * Rewrites the text of feed date elements into one fixed date format while an RSS or Atom document
 * is read. IsStartElement compares each element name with the RSS and Atom date element names and
 * sets the shared flags. ReadString then uses those flags to re-format a date that parses, or,
 * when parsing fails, hands the text to a non-public date parser of the Syndication formatters
 * through reflection. IsStartElement must run before ReadString for the flags to describe the
 * current element. The file also holds small pass-through helpers and a class that groups the
 * objects of a feed load.
 */
using lorreRia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Xml;
using beeUI;

namespace FeedReader
{
    internal sealed class FeedXmlReader : XmlTextReader
    {
        public FeedXmlReader(string url) : base(url)
        {
            // RSS names sit in the shared flags object, while Atom names stay in a private array;
            // both lists are matched by element name in IsStartElement.
            this.flags = new garraTra.ctlTwitter.ReaderFlags { RssDateElements = new List<string> { "pubDate", "lastBuildDate" } };
            this.atomDateElements = new string[] { "updated", "published" };
        }

        public override bool IsStartElement(string e, string m)
        {
            KeywordFilter filter = new KeywordFilter();
            filter.Keyword = e;
            // Both flags are cleared on every call, so a non-date element never keeps the flags of
            // an earlier date element.
            this.flags.IsRssDate = false;
            this.flags.IsAtomDate = false;
            // RSS is tested first and the Atom test sits in an else branch, so at most one flag is
            // true; a name found in both lists counts as RSS.
            if (this.flags.RssDateElements.FirstOrDefault<string>(new Func<string, bool>(filter.IsKeywordMatch)) != null)
            {
                this.flags.IsRssDate = true;
            }
            else if (this.atomDateElements.FirstOrDefault<string>(new Func<string, bool>(filter.IsBlockedMatch)) != null)
            {
                this.flags.IsAtomDate = true;
            }
            // filter.Keyword is still the element name e, so the base check gets the caller's
            // arguments unchanged.
            return base.IsStartElement(filter.Keyword, m);
        }

        public override string ReadString()
        {
            DateTime temp = default(DateTime);
            IEnumerable readString = default(IEnumerable);
            string stringToParse = base.ReadString();
            // A date element value that parses is returned re-formatted in the feed's standard
            // date format, not as the raw text.
            if (VirtualListView.TryParseDate<string>(stringToParse, ref temp, 684, 708))
            {
                // A value that parses but belongs to no date element is returned as the raw text.
                readString = (this.flags.IsRssDate || this.flags.IsAtomDate) ? FormatFeedDate(temp) : stringToParse;
            }
            else
            {
                try
                {
                    if (this.flags.IsRssDate)
                    {
                        // Allow for some badly formatted rss
                        System.Reflection.MethodInfo dateLetMethod = typeof(System.ServiceModel.Syndication.Rss20FeedFormatter).GetMethod(Utils.RSS20GetDatePropertyName, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                        // If no method with that name is found, nothing is invoked and the raw
                        // text is returned below.
                        if (dateLetMethod != null)
                        {
                            // The result of the invoked method is discarded; only whether it
                            // throws matters, because an exception leads to the MinValue branch.
                            dateLetMethod.Invoke(null, new object[] { stringToParse, this });
                        }
                    }
                    if (this.flags.IsAtomDate)
                    {
                        System.Reflection.MethodInfo dateLetMethod = typeof(System.ServiceModel.Syndication.Atom10FeedFormatter).GetMethod(Utils.Atom10GetDatePropertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        if (dateLetMethod != null)
                        {
                            dateLetMethod.Invoke(new Atom10FeedFormatter(), new object[] { stringToParse, this });
                        }
                    }
                }
                catch (System.Reflection.TargetInvocationException)
                {
                    // An unparseable date becomes the earliest value, for example
                    // "0001-01-01T00:00:00Z" for Atom or "Mon, 01 Jan 0001 00:00:00 GMT"
                    // otherwise.
                    readString = FormatFeedDate(DateTimeOffset.MinValue);
                    return readString as string;
                }
                return stringToParse;
            }
            return readString as string;
        }

        /// <summary>
        /// The value is first converted to UTC; Atom dates get the ISO form ending in Z, and every
        /// other case gets the RFC 1123 "R" pattern, so an input at 10:30 +02:00 gives "08:30:00"
        /// in either format.
        /// </summary>
        private string FormatFeedDate(DateTimeOffset value)
        {
            return this.flags.IsAtomDate
                ? value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture)
                : value.ToUniversalTime().ToString("R", CultureInfo.InvariantCulture);
        }

        private readonly string[] atomDateElements;
        private garraTra.ctlTwitter.ReaderFlags flags;

        /// <summary>
        /// Each argument is cast with "as", so an argument that is not a string reaches
        /// Path.Combine as null, which makes it throw ArgumentNullException.
        /// </summary>
        internal static string ResolvePath<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, char key2) where T0 : class where T1 : class where T2 : class
        {
            return System.IO.Path.Combine(first as string, second as string, third as string);
        }

        internal static void SetLongValue(calneVo.ThreadSafeLong target, long value, int key1, int key2)
        {
            target.Value = value;
        }

        internal static bool RunAlertScript(PrinoTec.EasyScript.Alert alert, beeUserFunctionManager.UserFunctionManager functionManager, int key1, int key2)
        {
            return alert.RunScript(functionManager);
        }

        /// <summary>
        /// Holds the current element name so that its methods can serve as Func predicates for
        /// FirstOrDefault in IsStartElement.
        /// </summary>
        private sealed class KeywordFilter
        {
            public string Keyword;

            internal bool IsKeywordMatch(string e)
            {
                return VirtualListView.AreEqual<string, string>(e, Keyword, 'ε', 969);
            }

            internal bool IsBlockedMatch(string e)
            {
                return VirtualListView.AreEqual<string, string>(e, Keyword, 'Ͻ', 897);
            }
        }

        /// <summary>
        /// Groups the Twitter service, the fetched statuses, the page number and the form controls
        /// that one feed load works with.
        /// </summary>
        internal sealed class FeedLoadContext
        {
            internal object Sender;
            internal TweetSharp.TwitterService Service;
            internal List<TweetSharp.TwitterStatus> Statuses;
            internal int Page;
            internal DevComponents.DotNetBar.ButtonX RefreshButton;
            internal DevComponents.DotNetBar.PanelEx ContentPanel;
            internal DevComponents.DotNetBar.Controls.GroupPanel FilterPanel;
            internal DevComponents.DotNetBar.Controls.GroupPanel StatusPanel;
            internal DevComponents.DotNetBar.Controls.TextBoxX SearchBox;
        }
    }
}
