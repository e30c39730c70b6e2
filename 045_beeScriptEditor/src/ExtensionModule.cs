/*
 * Text-shaping helpers that trim a multi-line string to its first rows and wrap text to a width in
 * several independent ways. The methods share no state: each takes a string and a width and
 * returns lines or a joined string. WrapText fills lines greedily and splits overlong words, and
 * WordWrap joins its output. StringWrap wraps each source line on its own and pads every line to
 * the width. Wrap also normalizes punctuation and keeps any span from '<' to '>' on one line
 * whatever the width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using beeScriptEditor;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeScriptEditor
{
    internal static class ExtensionModule
    {
        /// <summary>
        /// Returns Sender unchanged when the flag is set or when splitting on '\r' gives no more
        /// than N_Row pieces. Otherwise it rebuilds the text from the first N_Row pieces, each
        /// followed by "\r\n", and appends "..." when AddDOTs is true. Example: "a\rb\rc" with
        /// N_Row 2 and AddDOTs gives "a\r\nb\r\n...".
        /// </summary>
        public static string TakeTopNrow(string Sender, int N_Row, bool AddDOTs,
            bool MostraTutteLeRigheNelToolTip)
        {
            var ret = "";
            if (MostraTutteLeRigheNelToolTip)
            {
                return Sender;
            }
            else
            {
                if (Sender.Split('\r').Length <= N_Row)
                {
                    return Sender;
                }
                else
                {
                    if (AddDOTs)
                    {
                        ret = "";

                        (Sender.Split('\r')).Take(N_Row).ToList().ForEach(t => ret += t + "\r\n");

                        ret += "...";

                        return ret;
                    }
                    else
                    {
                        ret = "";
                        Sender.Split('\r').Take(N_Row).ToList().ForEach(t => ret += t + "\r\n");
                        return ret;
                    }
                }
            }
        }

        /// <summary>
        /// A width of 0 yields an empty string. Otherwise each line from WrapText is added with
        /// AppendLine, so the result ends with a newline.
        /// </summary>
        public static string WordWrap(string strText, int iWidth)
        {
            if (iWidth == 0)
            {
                return "";
            }
            else
            {
                var ret = WrapText(strText, iWidth);
                var sb = new System.Text.StringBuilder();
                ret.ForEach(t => sb.AppendLine(t));
                return sb.ToString();
            }
        }

        public static List<string> WrapText(string Text, int LineLength)
        {
            var OutList = new List<string>();
            Text = Strings.Trim(Text);
            var Words = Text.Split(' ');
            // A single word longer than the width is cut into chunks: LoopNumber is floor(length /
            // width) + 1, and the text is right-padded so every chunk is full. Example: 25 chars
            // at width 10 give 3 chunks, the last being 5 chars plus 5 spaces. Words always has at
            // least one element, so Words[0] is valid.
            if (Words.Length == 1 & Words[0].Length > LineLength)
            {
                var LoopNumber =
                    (int) Math.Round(Conversion.Int(Convert.ToDouble(Text.Length) / Convert.ToDouble(LineLength)) + 1d);
                Text = Text.PadRight(LoopNumber * LineLength);
                for (var i = 0; i <= LoopNumber - 1; i++)
                {
                    var Place = i * LineLength;
                    OutList.Add(Text.Substring(Place, LineLength));
                }
            }
            else
            {
                var strReturn = new StringBuilder();
                foreach (var Word in Words)
                {
                    // A word joins the current line only while the line length plus the word
                    // length stays strictly below the width. The trailing space then keeps the
                    // line at most LineLength long.
                    if (checked(strReturn.Length + Word.Length) < LineLength)
                    {
                        strReturn.Append(Word + " ");
                    }
                    else if (Word.Length > LineLength)
                    {
                        // An overlong word first fills the room left on the current line, which is
                        // emitted. The rest is cut into full-width lines, and the final piece plus
                        // a space starts the next line. Example at width 10 with "ab " pending and
                        // a 25-char word: "ab " plus 7 chars is emitted, one 10-char line follows,
                        // and the last 8 chars stay pending.
                        var WordSplit = Word.Substring(0, LineLength - strReturn.Length);
                        strReturn.Append(WordSplit);
                        OutList.Add(strReturn.ToString());
                        strReturn = new StringBuilder();
                        var Word2 = Word.Substring(WordSplit.Length, checked(Word.Length - WordSplit.Length));
                        var LoopNumber = (int) Math.Round(
                            Conversion.Int(Convert.ToDouble(Word2.Length) / Convert.ToDouble(LineLength)) + 1d);
                        var i = LoopNumber;
                        for (var j = 1; j <= i; j++)
                        {
                            if (j == LoopNumber)
                            {
                                strReturn.Append(Word2 + " ");
                            }
                            else
                            {
                                WordSplit = Word2.Substring(0, LineLength);
                                strReturn.Append(WordSplit);
                                OutList.Add(strReturn.ToString());
                                strReturn = new StringBuilder();
                                Word2 = Word2.Substring(WordSplit.Length, checked(Word2.Length - WordSplit.Length));
                            }
                        }
                    }
                    else
                    {
                        // The word does not fit, so the current line is emitted and the word
                        // starts a new one.
                        OutList.Add(strReturn.ToString());
                        strReturn = new StringBuilder(Word + " ");
                    }
                }

                // Flush the last pending line; lines built in this branch end with a space.
                if (strReturn.Length > 0)
                {
                    OutList.Add(strReturn.ToString());
                }
            }

            return OutList;
        }

        /// <summary>
        /// Wraps each source part separately, splitting on both '\r' and '\n', and pads every
        /// output line to exactly maxWidth. Null or empty input returns an empty list. Empty parts,
        /// such as the gap between '\r' and '\n', add no line.
        /// </summary>
        public static List<string> StringWrap(string srcStr, int maxWidth)
        {
            var lines = new List<string>();
            var source = 0;

            if (!string.IsNullOrEmpty(srcStr))
            {
                var parts = srcStr.Split('\n', '\r');

                for (var i = 0; i < parts.Length; i++)
                {
                    var words = parts[i].Split(' ');
                    var line = "";

                    foreach (var do_something in words)
                    {
                        // source is 1 when a separating space is needed before the word, and 0 at
                        // the start of a line.
                        source = Conversions.ToInteger(Interaction.IIf(line.Length > 0, 1, 0));

                        // Flush the current line when the word and its space would pass maxWidth.
                        if (line.Length + do_something.Length + source > maxWidth && !string.IsNullOrEmpty(line))
                        {
                            lines.Add(line.PadRight(maxWidth));
                            line = "";
                        }

                        if (do_something.Length <= maxWidth)
                        {
                            if (string.IsNullOrEmpty(line))
                            {
                                line = do_something;
                            }
                            else
                            {
                                line = line + " " + do_something;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(line))
                            {
                                lines.Add(line.PadRight(maxWidth));
                                line = "";
                            }

                            // A word wider than maxWidth is emitted in maxWidth-sized chunks, with
                            // the last chunk padded. Example at width 5: a 9-char word gives
                            // "cdefg", then "hijk ".
                            for (var j = 0; j < do_something.Length; j += maxWidth)
                            {
                                if (j + maxWidth < do_something.Length)
                                {
                                    lines.Add(do_something.Substring(j, maxWidth));
                                }
                                else
                                {
                                    lines.Add(do_something.Substring(j).PadRight(maxWidth));
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(line))
                    {
                        lines.Add(line.PadRight(maxWidth));
                    }
                }
            }

            return lines;
        }

        // You will call this with something like:
        //      string[] output=Wrap(input,20);
        public static string[] Wrap(string text, int maxLength)
        {
            // Newlines and tabs become spaces, and a space is added after '.', '>', ',' and ';' so
            // each of those marks ends a token. One pass then collapses double spaces, and the
            // loop skips any empty tokens that remain.
            text = text.Replace("\n", " ");
            text = text.Replace("\r", " ");
            text = text.Replace(".", ". ");
            text = text.Replace(">", "> ");
            text = text.Replace("\t", " ");
            text = text.Replace(",", ", ");
            text = text.Replace(";", "; ");
            text = text.Replace("  ", " ");
            var chars = text.Split(' ');
            var charLength = 0;
            var lines = new ArrayList((int) Math.Round(text.Length / (double) maxLength));
            var nextLine = "";
            var Changed = false;
            foreach (var txtChars in chars)
            {
                if (txtChars.Length > 0)

                {
                    // A token starting with '<' opens a span that stays on the current line until
                    // a token containing '>' closes it. Tokens in the span skip the width check
                    // and do not count toward charLength. Inside the span, a token after a line
                    // ending in '.' is joined without a space.
                    if (Strings.Left(txtChars, 1) == "<")
                        Changed = true;
                    if (Changed)
                    {
                        if (nextLine.EndsWith("."))
                        {
                            nextLine += txtChars;
                        }
                        else
                        {
                            nextLine = nextLine + " " + txtChars;
                        }

                        if (txtChars.IndexOf(">") > -1)
                            Changed = false;
                    }
                    else if (charLength + txtChars.Length + 1 < maxLength)
                    {
                        // Greedy fill: a token fits while charLength plus its length and a space
                        // stays below maxLength, and lines built this way start with a space.
                        // Example at 10: "aa bb cc dd" gives " aa bb cc" and "dd".
                        nextLine = nextLine + " " + txtChars;
                        charLength += txtChars.Length + 1;
                    }
                    else
                    {
                        // On overflow the line is emitted, and the next line starts with the token
                        // and no leading space.
                        lines.Add(nextLine);
                        nextLine = txtChars;
                        charLength = txtChars.Length;
                    }
                }
            }

            // The final line is added unless it is empty; the comparison is binary.
            if (Operators.CompareString(nextLine, "", false) != 0)
                lines.Add(nextLine);
            var lineArray = new string[lines.Count - 1 + 1];
            lines.CopyTo(lineArray, 0);
            return lineArray;
        }
    }
}
