/*
 * Downloads price quotes over HTTP and parses the text replies into Quote values. DownloadQuotes
 * builds a request URL from decoded fragments, the string f and the parts of two dates, splits
 * each reply into rows and fields, and keeps requesting pages, moving y to the last collected
 * quote's date, until a page adds nothing new. DownloadQuote fetches one reply for f and reads a
 * single row. Both rely on GetDate to turn date text in several layouts into a DateTime, and every
 * fragment, separator and marker comes from Strings2.Decode.
 */
using System;
using System.IO;
using System.Net;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using torraNix;

namespace App.Market
{
    /// <summary>
    /// Has no fields, so each call builds its own request and calls do not affect one another.
    /// </summary>
    internal sealed class QuoteDownloader2
    {
        public QuoteDownloader2()
        {
        }

        /// <summary>
        /// Returns all pages merged into one array. It returns null when the first page has no data
        /// rows, and also on any WebException, which discards quotes already collected. Conversion
        /// errors from the Conversions calls are not caught and reach the caller. The flag an only
        /// chooses which field becomes the close value.
        /// </summary>
        public Quote[] DownloadQuotes(string f, DateTime x, DateTime y, bool an = true)
        {
            // p holds the current page's quotes, and o accumulates every page and is the returned
            // array.
            Quote[] p = null;
            Quote[] o = null;
            bool done = false;

            try
            {
                while (!done)
                {
                    // The y parts come before the x parts, and both months are sent minus one, so
                    // March goes out as 2.
                    HttpWebResponse response = (HttpWebResponse)((HttpWebRequest)WebRequest.Create(string.Concat(new string[]
                    {
                        Strings2.Decode(f, 5, 5, 1984311148), f,
                        Strings2.Decode(f, 1, 8, 1984311131), (y.Month - 1).ToString(),
                        Strings2.Decode(null, 6, 4, 1984311202), y.Day.ToString(),
                        Strings2.Decode(f, 0, 8, 1984311214), y.Year.ToString(),
                        Strings2.Decode(f, 4, 13, 1984311212), (x.Month - 1).ToString(),
                        Strings2.Decode(f, 0, 1, 1984311230), x.Day.ToString(),
                        Strings2.Decode(null, 5, 14, 1984311229), x.Year.ToString(),
                        Strings2.Decode(f, 2, 3, 1984311168)
                    }))).GetResponse();

                    string text = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    response.Close();

                    // count is a 1-based write position into p and only advances for rows that are
                    // kept.
                    int count = 1;
                    string[] k = Strings.Split(Strings.Replace(text, Strings2.Decode(f, 8, 9, 1984310890), Strings2.Decode(null, 7, 10, 1984310889)), Strings2.Decode(f, 6, 1, 1984310893));

                    // At least four pieces are needed. With six pieces, p gets four slots and
                    // k[1]..k[4] are read, while k[0] and k[5] are skipped.
                    if (k.Length - 3 > 0)
                    {
                        p = new Quote[k.Length - 3 + 1];
                        int last = k.Length - 2;
                        for (int i = 1; i <= last; i++)
                        {
                            string[] l = Strings.Split(k[i], Strings2.Decode(null, 8, 14, 1984310911));

                            string key = Strings.Replace(Conversions.ToString(GetDate(l[0])), Strings2.Decode(null, 3, 14, 1984311184), Strings2.Decode(f, 8, 11, 1984311021));
                            // A row dated exactly x is dropped, and p shrinks by one so it has no
                            // unfilled slot at the end. For example, four rows with one on x give
                            // a p of three.
                            if (DateTime.Compare(Conversions.ToDate(key), x) == 0)
                            {
                                if (p.Length > 0)
                                {
                                    Array.Resize(ref p, p.Length - 1);
                                }
                                continue;
                            }

                            DateTime date = GetDate(l[0]);
                            float open = Conversions.ToSingle(l[1]);
                            float high = Conversions.ToSingle(l[2]);
                            float low = Conversions.ToSingle(l[3]);
                            float close;
                            if (an)
                            {
                                close = Conversions.ToSingle(l[6]);
                            }
                            else
                            {
                                close = Conversions.ToSingle(l[4]);
                            }
                            // The sixth Quote argument is always 0 and field 5 goes into the
                            // seventh, the same argument order DownloadQuote uses with zero and
                            // field 8.
                            float volume = 0f;
                            float last5 = Conversions.ToSingle(l[5]);

                            Quote d = new Quote(ref date, ref open, ref high, ref low, ref close, ref volume, ref last5);
                            p[count - 1] = d;
                            count++;
                        }
                    }

                    // p is not reset between passes, so this exit only happens when no page so far
                    // had rows. A later empty page leaves the previous page in p, and the overlap
                    // check below then ends the loop.
                    if (p == null)
                    {
                        break;
                    }

                    if (o != null)
                    {
                        // The loop stops when the page has at most one quote or when its second
                        // quote's date already appears in o. That page is then not merged.
                        for (int co = 0; co <= o.Length - 1; co++)
                        {
                            if (p.Length <= 1)
                            {
                                done = true;
                                break;
                            }

                            if (DateTime.Compare(p[1].QDate, o[co].QDate) == 0)
                            {
                                done = true;
                                break;
                            }
                        }
                    }

                    if (done)
                    {
                        break;
                    }

                    // The first page is copied whole.
                    if (o == null)
                    {
                        o = new Quote[p.Length - 1 + 1];
                        Array.Copy(p, o, p.Length);
                    }
                    else
                    {
                        // Later pages skip p[0], so the new length is v.Length + p.Length - 1. For
                        // example, ten collected quotes and a page of five give fourteen.
                        Quote[] v = o;
                        o = new Quote[p.Length - 1 + o.Length - 1 + 1];

                        for (int i = 0; i <= v.Length - 1; i++)
                        {
                            o[i] = v[i];
                        }

                        for (int i = 1; i <= p.Length - 1; i++)
                        {
                            o[i + v.Length - 1] = p[i];
                        }
                    }

                    // o is empty only when every first-page row was dropped, and then an empty
                    // array is returned.
                    if (o.Length == 0)
                    {
                        break;
                    }

                    // The next request uses the last collected quote's date in place of y.
                    y = o[o.Length - 1].QDate;
                }

                return o;
            }
            catch (WebException)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads only the first piece of the reply, splits it into fields and needs at least nine
        /// of them. Fewer fields throw an IndexOutOfRangeException that is not caught. It returns
        /// default(Quote) on a WebException or when field 2 contains the marker checked below.
        /// </summary>
        public Quote DownloadQuote(string f)
        {
            try
            {
                WebResponse y = ((HttpWebRequest)WebRequest.Create(string.Concat(Strings2.Decode(null, 5, 6, 1984311195), f, Strings2.Decode(null, 5, 6, 1984311247)))).GetResponse();

                string text = new StreamReader(y.GetResponseStream()).ReadToEnd();
                y.Close();

                string[] k = Strings.Split(Strings.Split(Strings.Replace(text, Strings2.Decode(null, 5, 7, 1984310887), Strings2.Decode(null, 1, 6, 1984310895)), Strings2.Decode(f, 6, 14, 1984310893))[0], Strings2.Decode(f, 1, 4, 1984310902));

                if (k[2].IndexOf(Strings2.Decode(null, 8, 11, 1984310312)) >= 0)
                {
                    return default(Quote);
                }

                // When field 5, 6 or 7 equals the decoded placeholder, it takes field 1 instead.
                // Field 1 is also the close value, so a missing open, high or low becomes the
                // close.
                if (Operators.CompareString(k[5], Strings2.Decode(f, 5, 1, 1984310309), false) == 0)
                {
                    k[5] = k[1];
                }
                if (Operators.CompareString(k[6], Strings2.Decode(null, 3, 9, 1984310307), false) == 0)
                {
                    k[6] = k[1];
                }
                if (Operators.CompareString(k[7], Strings2.Decode(null, 8, 4, 1984310312), false) == 0)
                {
                    k[7] = k[1];
                }

                DateTime q = GetDate(k[2]);
                float open = Conversions.ToSingle(k[5]);
                float high = Conversions.ToSingle(k[6]);
                float low = Conversions.ToSingle(k[7]);
                float close = Conversions.ToSingle(k[1]);
                float zero = 0f;
                float volume = Conversions.ToSingle(k[8]);

                Quote z = new Quote(ref q, ref open, ref high, ref low, ref close, ref zero, ref volume);
                return z;
            }
            catch (WebException)
            {
                return default(Quote);
            }
        }

        /// <summary>
        /// Parses three-part date text in several layouts and returns DateTime.MinValue when it
        /// finds neither recognised separator.
        /// </summary>
        private DateTime GetDate(string f)
        {
            f = f.Replace(Strings2.Decode(null, 1, 9, 1984310936), Strings2.Decode(null, 1, 7, 1984310895));

            // The separator must appear after index 0. If it is found, the position of a second
            // token decides the field order.
            if (f.IndexOf(Strings2.Decode(f, 7, 10, 1984311010)) > 0)
            {
                // With the token at index 4, the parts are read as year, month, day. Otherwise
                // they are read as month, day, year.
                if (f.IndexOf(Strings2.Decode(f, 1, 2, 1984311012)) == 4)
                {
                    string[] iso = Strings.Split(f, Strings2.Decode(null, 2, 9, 1984311015));
                    return new DateTime(Conversions.ToInteger(iso[0]), Conversions.ToInteger(iso[1]), Conversions.ToInteger(iso[2]));
                }

                string[] us = Strings.Split(f, Strings2.Decode(f, 6, 5, 1984311011));
                return new DateTime(Conversions.ToInteger(us[2]), Conversions.ToInteger(us[0]), Conversions.ToInteger(us[1]));
            }

            // A match at index 0 counts as not found here as well.
            if (f.IndexOf(Strings2.Decode(f, 0, 9, 1984311009)) <= 0)
            {
                return DateTime.MinValue;
            }

            // These twelve replacements normalise the text so that the split below yields day,
            // month and year parts. At least three parts must result, or the indexing below
            // throws.
            f = Strings.Replace(f, Strings2.Decode(null, 5, 2, 1984311016), Strings2.Decode(null, 0, 10, 1984311031));
            f = Strings.Replace(f, Strings2.Decode(f, 2, 14, 1984311024), Strings2.Decode(null, 7, 1, 1984311035));
            f = Strings.Replace(f, Strings2.Decode(f, 1, 0, 1984310982), Strings2.Decode(null, 7, 10, 1984310982));
            f = Strings.Replace(f, Strings2.Decode(f, 3, 12, 1984310991), Strings2.Decode(null, 5, 12, 1984310995));
            f = Strings.Replace(f, Strings2.Decode(f, 4, 11, 1984310997), Strings2.Decode(null, 4, 6, 1984311007));
            f = Strings.Replace(f, Strings2.Decode(null, 1, 7, 1984311079), Strings2.Decode(null, 6, 9, 1984311078));
            f = Strings.Replace(f, Strings2.Decode(f, 3, 11, 1984311080), Strings2.Decode(null, 7, 4, 1984311090));
            f = Strings.Replace(f, Strings2.Decode(f, 6, 7, 1984311094), Strings2.Decode(f, 0, 8, 1984311098));
            f = Strings.Replace(f, Strings2.Decode(null, 4, 10, 1984311041), Strings2.Decode(null, 6, 14, 1984311049));
            f = Strings.Replace(f, Strings2.Decode(null, 7, 2, 1984311053), Strings2.Decode(f, 3, 9, 1984311063));
            f = Strings.Replace(f, Strings2.Decode(null, 8, 6, 1984311063), Strings2.Decode(null, 4, 13, 1984311069));
            f = Strings.Replace(f, Strings2.Decode(null, 5, 6, 1984311137), Strings2.Decode(f, 3, 6, 1984311149));

            string[] x = Strings.Split(f, Strings2.Decode(null, 8, 13, 1984311017));

            // A two-character year is expanded using the current year's digits, compared as
            // strings. If the current year ends in 25, then "30" is greater and gets the previous
            // century's prefix (19 when the year starts with 20), while "07" gets the current
            // prefix.
            if (!(x[0].Length > 2 || x[1].Length > 2 || x[2].Length > 2))
            {
                if (x[2].Length == 2)
                {
                    if (Operators.CompareString(x[2], DateTime.Now.Year.ToString().Substring(2), false) > 0)
                    {
                        x[2] = Conversions.ToString(Conversion.Val(DateTime.Now.Year.ToString().Substring(0, 2)) - 1d) + x[2];
                    }
                    else
                    {
                        x[2] = Conversions.ToString(Conversion.Val(DateTime.Now.Year.ToString().Substring(0, 2))) + x[2];
                    }
                }
            }

            // A four-character first part is treated as the year and swapped to the end.
            if (x[0].Length == 4)
            {
                string op = x[0];
                x[0] = x[2];
                x[2] = op;
            }

            // The parts are finally read as day, month, year.
            return new DateTime(Conversions.ToInteger(x[2]), Conversions.ToInteger(x[1]), Conversions.ToInteger(x[0]));
        }
    }
}
