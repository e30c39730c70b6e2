/*
 * Moves a security's daily quotes between a Metafile and two exchange formats, delimited text and
 * XML. The two imports add a trailing backslash to the portfolio path if it lacks one and check
 * that the source, the portfolio folder and a further path under it exist. They then pick an
 * unused file number, parse the quotes into a Quote array, save a new Metafile and append it to
 * the portfolio's securities while incrementing stockCount. The two exports load the security's
 * quotes when needed, write a header or XML skeleton and then one record per quote, and unload the
 * quotes only if they were not loaded on entry. The column order and date layout that the exports
 * write match what the imports read back.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Helpers;

namespace torraNix
{
    /// <summary>
    /// Has no fields, so every conversion depends only on its arguments, and one instance can serve
    /// any number of calls.
    /// </summary>
    public class Converter
    {
        /// <summary>
        /// Casts both arguments to string, so anything other than a string throws
        /// InvalidCastException. It returns CompareString's negative, zero or positive result,
        /// ignoring case when textCompare is true.
        /// </summary>
        internal static int CompareText<T1, T2>(T1 first, T2 second, bool textCompare, int keyA, int keyB) where T1 : class where T2 : class
        {
            return Microsoft.VisualBasic.CompilerServices.Operators.CompareString((string)(object)first, (string)(object)second, textCompare);
        }

        /// <summary>
        /// Returns the response straight from GetResponse, so network or HTTP failures surface as
        /// that call's exceptions.
        /// </summary>
        internal static System.Net.WebResponse GetWebResponse(System.Net.WebRequest request, int keyA, int keyB)
        {
            return request.GetResponse();
        }

        // method to convert the Delimted format of a security into meta
        public void DelimitedToMeta(string Symbol, string Name, string Filename, ref Portfolio Portfolio, char Delimiter)
        {
            // An empty Portfolio.Path makes Substring throw before any existence check runs.
            string path = Portfolio.Path;
            if (path.Substring(path.Length - 1, 1) != "\\")
                path = path + "\\";

            // These checks run outside the try block, so their exceptions reach the caller before
            // any parsing starts.
            if (!DailyRecord.PathExists(Filename, 819, '\u034A'))
                throw new Exception("Invalid path: " + Filename + " is not a text file. Could not import");
            if (!DailyRecord.PathExists(path, 58, 'B'))
                throw new Exception("Invalid path: " + path + " could not be found. Could not import");
            if (!DailyRecord.PathExists(path + Quote.DecodeString(Symbol, 2060288484, 3), 792, '\u0361'))
                throw new Exception(Quote.DecodeString(null, 2060289054, 8));

            Object stream = null;
            Object reader = null;

            // Starts one past the number of files matching two patterns in the portfolio folder,
            // for example 4 plus 2 plus 1 gives 7.
            long fileNumber = FileHelper.GetFilePaths(path, Quote.DecodeString(Filename, 2060289492, 2), 709, '˂').Length + FileHelper.GetFilePaths(path, Quote.DecodeString(Symbol, 2060289518, 0), 985, 'Ϟ').Length + 1;
            // Steps the number up while either candidate file name built from it already exists,
            // but stops at 256 whether or not that name is taken.
            while ((DailyRecord.PathExists(path + Quote.DecodeString(null, 2060288203, 8) + Conversions.ToString(fileNumber) + Quote.DecodeString(null, 2060289511, 1), 153, 'à')
                    || DailyRecord.PathExists(path + Quote.DecodeString(Filename, 2060288194, 1) + Conversions.ToString(fileNumber) + Quote.DecodeString(Symbol, 2060289505, 0), 1016, '\u0381'))
                   && fileNumber < 256)
                fileNumber = fileNumber + 1;

            try
            {
                stream = new FileStream(Filename, FileMode.Open);
                reader = new StreamReader((System.IO.FileStream)stream);

                // Reads the whole file, replaces one token with another, then splits the text; the
                // first piece is skipped as the header line and the last piece is skipped as well.
                string[] Temp = Strings.Split(Strings.Replace(((System.IO.TextReader)reader).ReadToEnd(), Quote.DecodeString(Filename, 2060288649, 2), Quote.DecodeString(Name, 2060288644, 3), 1, -1, CompareMethod.Binary), Quote.DecodeString(null, 2060288647, 5), -1, CompareMethod.Binary);
                // Sized to the pieces between the first and last. For example, 5 pieces give 3
                // quotes, and i runs 1 to 3 filling Data[0] to Data[2].
                Quote[] Data = new Quote[(Temp.Length - 3) + 1];

                for (int i = 1; i <= Temp.Length - 2; i++)
                {
                    // Each line needs at least seven fields; a shorter line throws
                    // IndexOutOfRangeException, which the catch rethrows.
                    string[] Line = Temp[i].Split(Delimiter);
                    DateTime quoteDate = Conversions.ToDate(Line[0]);
                    float open = Conversions.ToSingle(Line[1]);
                    float high = Conversions.ToSingle(Line[2]);
                    float low = Conversions.ToSingle(Line[3]);
                    float close = Conversions.ToSingle(Line[4]);
                    // Column 5 holds volume and column 6 interest, matching the order
                    // MetaToDelimited writes, while the Quote constructor takes interest before
                    // volume.
                    float interest = Conversions.ToSingle(Line[6]);
                    float volume = Conversions.ToSingle(Line[5]);
                    Quote q = new Quote(ref quoteDate, ref open, ref high, ref low, ref close, ref interest, ref volume);
                    Data[i - 1] = q;
                }

                // Data[0] supplies the first date, so an input with no quote lines throws here and
                // is rethrown by the catch below, and nothing is added to the portfolio.
                Object mFile = new Metafile(path, Symbol, Name, Data[0].QDate, (int)fileNumber);
                ((Metafile)mFile).QuoteData = Data;
                ((Metafile)mFile).IsLoaded = true;
                ((Metafile)mFile).Save(true, Quote.DecodeString(Symbol, 2060288641, 6));
                // Save runs before the add, so a failed save leaves the portfolio untouched.
                // stockCount is raised only together with the add, which keeps it in step with
                // securities.
                Portfolio.securities.Add((Metafile)mFile);
                Portfolio.stockCount = Portfolio.stockCount + 1;
            }
            catch (Exception ex)
            {
                // Any parse or I/O failure is rethrown, so callers learn that the import did not
                // happen.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                throw;
            }
            finally
            {
                // Closes the reader before its stream; if the FileStream constructor threw, both
                // are still null and these checks skip them.
                if (reader is System.IO.StreamReader)
                    ((StreamReader)reader).Close();
                if (((System.IO.FileStream)stream) != null)
                    ((FileStream)stream).Close();
            }
        }


        // method to convert a security to delimted format
        public void MetaToDelimited(Metafile Sec, string Filename, char Delimiter)
        {
            // Remembers whether the quotes were already in memory so the finally block can restore
            // that state.
            bool wasLoaded = Sec.QuotesAreLoaded;
            if (!wasLoaded)
                Sec.LoadQuotes();

            Object stream = null;
            Object writer = null;

            // When the existence check on a value derived from Filename fails, EnsureDirectory is
            // called with another value derived from it before the file is created.
            if (!DailyRecord.PathExists(QuoteDownloader2.TransformString(Filename, 57, 87), 15, 'w'))
                ProviderLimits.EnsureDirectory(QuoteDownloader2.TransformString(Filename, 903, 1001), 431, 434);

            try
            {
                stream = new System.IO.FileStream(Filename, FileMode.Create);
                // FileMode.Create truncates an existing file. The header line written next has
                // seven fields, which DelimitedToMeta later skips as its first piece.
                writer = new System.IO.StreamWriter((System.IO.FileStream)stream);
                ((System.IO.StreamWriter)(writer)).WriteLine(Quote.DecodeString(null, 2060289180, 5) + Delimiter + Quote.DecodeString(null, 2060289168, 0) + Delimiter + Quote.DecodeString(Filename, 2060289195, 0) + Delimiter + Quote.DecodeString(Filename, 2060289194, 8) + Delimiter + Quote.DecodeString(null, 2060289215, 3) + Delimiter + Quote.DecodeString(null, 2060289201, 5) + Delimiter + Quote.DecodeString(null, 2060289097, 4));

                // With an empty QuoteData only the header is written. Each row gives date, open,
                // high, low, close, volume and interest in that order.
                int UBd = (Sec.QuoteData.Length) - 1;
                for (int i = 0; i <= UBd; i++)
                    ((StreamWriter)(writer)).WriteLine(QuoteRecord.FormatDate(Sec.QuoteData[i].QDate, 'π', 937) + Delimiter + My.MyComputer.ConvertToString(Sec.QuoteData[i].QOpen, 120, 75) + Delimiter + My.MyComputer.ConvertToString(Sec.QuoteData[i].QHigh, 657, 674) + Delimiter + My.MyComputer.ConvertToString(Sec.QuoteData[i].QLow, 772, 823) + Delimiter + Conversions.ToString(Sec.QuoteData[i].QClose) + Conversions.ToString(Delimiter) + Conversions.ToString(Sec.QuoteData[i].QVolume) + Conversions.ToString(Delimiter) + Conversions.ToString(Sec.QuoteData[i].QInterest));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                throw;
            }
            finally
            {
                if (writer is System.IO.StreamWriter)
                    ((StreamWriter)(writer)).Close();
                if (stream is System.IO.FileStream)
                    ((FileStream)(stream)).Close();

                // Runs even when writing fails, so a security passed in unloaded is unloaded
                // again.
                if (!wasLoaded)
                    Sec.UnloadQuotes();
            }
        }

        // method to convert a the meta file format to xml security
        public void MetaToXML(Metafile sec, string Filename)
        {
            bool wasLoaded = sec.QuotesAreLoaded;
            if (!wasLoaded)
                sec.LoadQuotes();

            // Held as XmlNode and cast back to XmlDocument wherever document-only members are
            // needed.
            XmlNode MainNode = new XmlDocument();

            try
            {
                if (!DailyRecord.PathExists(QuoteDownloader2.TransformString(Filename, 1023, 913), 685, '˕'))
                    ProviderLimits.EnsureDirectory(QuoteDownloader2.TransformString(Filename, 426, 452), 512, 541);

                // create our main node
                {
                    XmlDocument withBlock = (XmlDocument)MainNode;
                    withBlock.AppendChild(withBlock.CreateElement(Quote.DecodeString(Filename, 2060289520, 8)));
                    // The root is found again by name rather than kept from CreateElement. The XML
                    // declaration is then inserted before it so it comes first in the saved file.
                    XmlNode FileRoot = withBlock.SelectSingleNode(Quote.DecodeString(Filename, 2060289520, 3));
                    withBlock.InsertBefore(withBlock.CreateXmlDeclaration(Quote.DecodeString(null, 2060289423, 4), Quote.DecodeString(Filename, 2060289412, 1), Quote.DecodeString(Filename, 2060289437, 0)), FileRoot);

                    XmlElement Security = withBlock.CreateElement(Quote.DecodeString(null, 2060289425, 6));
                    XmlElement Symbol = withBlock.CreateElement(Quote.DecodeString(null, 2060289448, 2));
                    XmlElement Name = withBlock.CreateElement(Quote.DecodeString(Filename, 2060289446, 5));
                    XmlElement TimeFrame = withBlock.CreateElement(Quote.DecodeString(Filename, 2060289470, 4));

                    Symbol.AppendChild(withBlock.CreateTextNode(sec.Symbol));
                    Name.AppendChild(withBlock.CreateTextNode(sec.Name));
                    TimeFrame.AppendChild(withBlock.CreateTextNode(sec.TimeFrame));

                    Security.AppendChild(Symbol);
                    Security.AppendChild(Name);
                    Security.AppendChild(TimeFrame);
                    FileRoot.AppendChild(Security);

                    // Every quote becomes one child of the root, after the single Security element
                    // holding symbol, name and time frame.
                    int UBd = sec.QuoteData.Length - 1;
                    for (int i = 0; i <= UBd; i++)
                    {
                        XmlElement newQuote = withBlock.CreateElement(Quote.DecodeString(Filename, 2060289358, 0));
                        XmlAttribute attrib_0 = withBlock.CreateAttribute("Date");
                        XmlAttribute attrib_1 = withBlock.CreateAttribute("Open");
                        XmlAttribute attrib_2 = withBlock.CreateAttribute("High");
                        XmlAttribute attrib_3 = withBlock.CreateAttribute("Low");
                        XmlAttribute attrib_4 = withBlock.CreateAttribute("Close");
                        XmlAttribute attrib_5 = withBlock.CreateAttribute("OpenInterest");
                        XmlAttribute attrib_6 = withBlock.CreateAttribute("Volume");

                        // Month and day are padded to two digits, so a four-digit year gives an
                        // eight-character value, the layout XMLToMeta slices by fixed positions.
                        attrib_0.Value = sec.QuoteData[i].QDate.Year.ToString() + sec.QuoteData[i].QDate.Month.ToString().PadLeft(2, '0') + sec.QuoteData[i].QDate.Day.ToString().PadLeft(2, '0');
                        attrib_1.Value = Conversions.ToString(sec.QuoteData[i].QOpen);
                        attrib_2.Value = Conversions.ToString(sec.QuoteData[i].QHigh);
                        attrib_3.Value = Conversions.ToString(sec.QuoteData[i].QLow);
                        attrib_4.Value = My.MyComputer.ConvertToString(sec.QuoteData[i].QClose, 733, 750);
                        attrib_5.Value = Conversions.ToString(sec.QuoteData[i].QInterest);
                        attrib_6.Value = Conversions.ToString(sec.QuoteData[i].QVolume);

                        // The attributes are appended in a different order from their creation,
                        // which sets their order in the file; XMLToMeta looks them up by name, so
                        // the order does not affect reading.
                        newQuote.Attributes.Append(attrib_4);
                        newQuote.Attributes.Append(attrib_0);
                        newQuote.Attributes.Append(attrib_2);
                        newQuote.Attributes.Append(attrib_5);
                        newQuote.Attributes.Append(attrib_3);
                        newQuote.Attributes.Append(attrib_1);
                        newQuote.Attributes.Append(attrib_6);

                        FileRoot.AppendChild(newQuote);
                    }
                    // Save writes the whole document to Filename, replacing any file already
                    // there.
                    withBlock.Save(Filename);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                throw;
            }
            finally
            {
                // Restores the unloaded state even when building or saving the XML throws.
                if (!wasLoaded)
                    sec.UnloadQuotes();
            }

        }

        // method to convert the xml format of a security into meta        
        public void XMLToMeta(string Filename, Portfolio Portfolio)
        {
            string path = Portfolio.Path;
            if (path.Substring(path.Length - 1, 1) != "\\")
                path = path + "\\";

            // These checks sit outside any try block, and so does the rest of the method, so every
            // failure reaches the caller directly.
            if (!DailyRecord.PathExists(Filename, 340, 'ĭ'))
                throw new Exception("Invalid path: " + Filename + " is not an xml file. Could not import");
            if (!DailyRecord.PathExists(path, 672, '˘'))
                throw new Exception("Invalid path: " + path + " could not be found. Could not import");
            if (!DailyRecord.PathExists(path + Quote.DecodeString(Filename, 2060288480, 7), 570, 'Ƀ'))
                throw new Exception(Quote.DecodeString(Filename, 2060289041, 7));

            // The document gets a null XmlResolver before Load, so external resources referenced
            // by the file are not fetched while it is parsed.
            XmlNode doc = new XmlDocument();
            int q = 0;

            long fileNumber = FileHelper.GetFilePaths(path, Quote.DecodeString(Filename, 2060289489, 7), 885, 'Ͳ').Length + FileHelper.GetFilePaths(path, Quote.DecodeString(Filename, 2060289512, 6), 382, 'Ź').Length + 1;
            while ((DailyRecord.PathExists(path + Quote.DecodeString(null, 2060288196, 7) + Conversions.ToString(fileNumber) + Quote.DecodeString(Filename, 2060289505, 7), 224, '\u0099')
                    || DailyRecord.PathExists(path + Quote.DecodeString(null, 2060288198, 5) + Conversions.ToString(fileNumber) + Quote.DecodeString(Filename, 2060289507, 2), 653, '˴'))
                   && fileNumber < 256)
                fileNumber = fileNumber + 1;

            ((XmlDocument)doc).XmlResolver = null;
            ((XmlDocument)doc).Load(Filename);

            XmlNodeList Symbol = doc.SelectNodes(Quote.DecodeString(null, 2060289398, 7));
            XmlNodeList Name1 = doc.SelectNodes(Quote.DecodeString(Filename, 2060289310, 7));
            XmlNodeList QuoteNodes = doc.SelectNodes(Quote.DecodeString(Filename, 2060289318, 5));

            // q counts the quote nodes in document order, so Data ends up exactly full.
            Quote[] Data = new Quote[QuoteNodes.Count - 1 + 1];

            foreach (XmlNode node in QuoteNodes)
            {
                string date = node.Attributes["Date"].Value;
                // Takes characters 0–3 as the year, 4–5 as the month and 6–7 as the day, then
                // reassembles them as day, month and year for ToDate. A shorter value throws in
                // Substring.
                DateTime quoteDate = Conversions.ToDate(string.Concat(new string[] { date.Substring(6, 2), Quote.DecodeString(null, 2060288524, 0), date.Substring(4, 2), Quote.DecodeString(Filename, 2060288523, 7), date.Substring(0, 4) }));
                float open = Conversions.ToSingle(node.Attributes["Open"].Value);
                float high = Conversions.ToSingle(node.Attributes["High"].Value);
                float low = Conversions.ToSingle(node.Attributes["Low"].Value);
                float close = Conversions.ToSingle(node.Attributes["Close"].Value);
                float interest = Conversions.ToSingle(node.Attributes["OpenInterest"].Value);
                float volume = Conversions.ToSingle(node.Attributes["Volume"].Value);
                Data[q] = new Quote(ref quoteDate, ref open, ref high, ref low, ref close, ref interest, ref volume);
                q += 1;
            }

            // Only the first symbol and name matches are used. A file with no quote nodes leaves
            // Data empty, and reading Data[0] throws before anything is saved.
            Object mFile = new Metafile(path, Symbol.Item(0).InnerText, Name1.Item(0).InnerText, Data[0].QDate, (int)fileNumber);
            ((Metafile)mFile).QuoteData = Data;
            ((Metafile)mFile).IsLoaded = true;
            ((Metafile)mFile).Save(true, Quote.DecodeString(null, 2060288645, 2));
            // As in DelimitedToMeta, the security is added and counted only after Save succeeds.
            Portfolio.securities.Add((Metafile)mFile);
            Portfolio.stockCount = Portfolio.stockCount + 1;
        }
    }
}
