/*
 * Static extension helpers for numeric axis scaling and display, exception text and string
 * cleanup, each standing alone with no shared state. The two CalculateScales overloads widen a
 * value range and round it out to whole steps of a chosen interval, adjusting the caller's
 * variables in place. The ScaleString overloads return a .NET custom numeric format string, not
 * formatted text, so callers pass the result to ToString. The remaining methods build a readable
 * exception report, strip invalid path characters using a regular expression, and remove
 * angle-bracket tags from text in a single pass.
 */
using System;
using System.Text;

namespace calneVo
{
    public static partial class Extensions
    {
        /// <summary>
        /// Works on the caller's variables through ref and returns nothing. Example: min 3, max 47
        /// gives padded max 47.44 and min 2.5556, a span of about 44.88 whose leading digits 4.49
        /// pick step 0.5, scaled to 5, so the result is 0 to 50.
        /// </summary>
        public static void CalculateScales(ref double dMin, ref double dMax)
        {
            if (Math.Abs(dMax - dMin) < Double.Epsilon)
            {
                dMax = dMax * 1.01;
                dMin = dMin * 0.99;
            }

            if (dMax < dMin)
            {
                double dTemp = dMax;
                dMax = dMin;
                dMin = dTemp;
            }

            // Padding the top end adds 1% of the span. A negative max is capped at 0 so the
            // padding never carries it past zero.
            if (dMax > 0)
            {
                dMax = dMax + .01 * (dMax - dMin);
            }
            else if (dMax < 0)
            {
                dMax = Math.Min(dMax + .01 * (dMax - dMin), 0);
            }
            else
            {
                dMax = 0;
            }

            if (dMin > 0)
            {
                // This uses the already padded max. A positive min is floored at 0, so an
                // all-positive range is not pushed below zero.
                dMin = Math.Max(dMin - .01 * (dMax - dMin), 0);
            }
            else if (dMin < 0)
            {
                dMin = dMin - .01 * (dMax - dMin);
            }
            else
            {
                dMin = 0;
            }


            // Both ends zero would make a zero span, so the top is set to 1 to give the range 0 to
            // 1.
            if (Math.Abs(dMax) < Double.Epsilon && Math.Abs(dMin) < Double.Epsilon) dMax = 1;

            // Base-10 log of the span. Its fractional part gives the span's leading digits, a
            // value from 1 up to 10, and its integer part gives the power of ten.
            double range2 = Math.Log(dMax - dMin) / Math.Log(10);

            double dInterval = Math.Pow(10, range2 - (int)Math.Floor(range2));

            // Leading digits under 2.5 take step 0.2, under 5 take 0.5, under 7.5 take 1, and
            // otherwise 2, before scaling by the power of ten.
            if (dInterval < 2.5)
            {
                dInterval = .2;
            }
            else if (dInterval >= 2.5 && dInterval < 5)
            {
                dInterval = .5;
            }
            else if (dInterval >= 5 && dInterval < 7.5)
            {
                dInterval = 1;
            }
            else
            {
                dInterval = 2;
            }

            dInterval = dInterval * Math.Pow(10, (int)Math.Floor(range2));
            // Min is rounded down to a multiple of the step. Max always moves to the next multiple
            // strictly above, so a max of exactly 50 with step 5 becomes 55.
            dMin = dInterval * Math.Floor(dMin / dInterval);
            dMax = dInterval * (Math.Floor(dMax / dInterval) + 1);
        }

        /// <summary>
        /// Same steps as the double overload in decimal. Math.Log and Math.Pow need double, so the
        /// log and power are computed through casts.
        /// </summary>
        public static void CalculateScales(ref decimal dMin, ref decimal dMax)
        {
            if (Math.Abs(dMax - dMin) == 0)
            {
                dMax = dMax * (1 + (0.01M));
                dMin = dMin * (1 - (0.01M));
            }

            if (dMax < dMin)
            {
                decimal dTemp = dMax;
                dMax = dMin;
                dMin = dTemp;
            }

            if (dMax > 0)
            {
                dMax = dMax + (0.01M * (dMax - dMin));
            }
            else if (dMax < 0)
            {
                dMax = Math.Min(dMax + (0.01M * (dMax - dMin)), 0);
            }
            else
            {
                dMax = 0;
            }

            if (dMin > 0)
            {
                dMin = Math.Max(dMin - (0.01M * (dMax - dMin)), 0);
            }
            else if (dMin < 0)
            {
                dMin = dMin - (0.01M * (dMax - dMin));
            }
            else
            {
                dMin = 0;
            }


            // Both ends zero would give a zero span, so max becomes 1 as in the double overload.
            if (dMax == 0 && dMin == 0) dMax = 1.0M;

            decimal range2 = (decimal)(Math.Log((double)Math.Abs(dMax - dMin)) / Math.Log(10));

            decimal dInterval = (decimal)Math.Pow(10, (double)Math.Abs(range2 - Math.Floor(range2)));

            if (dInterval < 2.5M)
            {
                dInterval = 0.2M;
            }
            else if (dInterval >= 2.5M && dInterval < 5.0M)
            {
                dInterval = 0.5M;
            }
            else if (dInterval >= 5.0M && dInterval < 7.5M)
            {
                dInterval = 1.0M;
            }
            else
            {
                dInterval = 2.0M;
            }

            dInterval = dInterval * ((decimal)Math.Pow(10, (int)Math.Floor(range2)));
            dMin = dInterval * Math.Floor(dMin / dInterval);
            dMax = dInterval * (Math.Floor(dMax / dInterval) + 1);
        }

        /// <summary>
        /// this method returns the format string for the double 
        /// with the suffix of the order size (K - 1000, M - 1 000 000, B - 1 000 000 000, T - 1 000 000 000 000)
        /// </summary>
        public static string ScaleString(this double x, string defaultFormat = "0", int numDecimals = 1)
        {
            string decimals = string.Empty;
            object Value_String = defaultFormat;
            // A negative count is treated as zero, which leaves no decimals.
            numDecimals = Math.Max(numDecimals, 0);

            if(numDecimals > 0)
            {
                decimals = new string('0', numDecimals);
            }

            // The checks rise in order, so each larger one overwrites the last. For 2,500,000 with
            // one decimal the result is "0,,.0M". The K band starts above 10,000, not 1,000.
            if (x > 1e4)
            {
                // In a .NET custom format, each comma just before the decimal point divides by
                // 1000, so "0,.0K" shows 25,000 as 25.0K.
                Value_String = String.Format("0,.{0}K", decimals);
            }

            if (x > 1e6) Value_String = String.Format("0,,.{0}M", decimals);

            if (x > 1e9) Value_String = String.Format("0,,,.{0}B", decimals);

            if (x > 1e12) Value_String = String.Format("0,,,,.{0}T", decimals);

            return (string)Value_String;
        }

        /// <summary>
        /// this method returns the format string for the decimal 
        /// with the suffix of the order size (K - 1000, M - 1 000 000, B - 1 000 000 000, T - 1 000 000 000 000)
        /// </summary>
        public static string ScaleString(this decimal x, string defaultFormat = "0", int numDecimals = 1)
        {
            string decimals = string.Empty;
            object Value_String = defaultFormat;
            numDecimals = Math.Max(numDecimals, 0);
            if (numDecimals > 0)
            {
                decimals = new string('0', numDecimals);
            }

            // Uses the same bands as the double overload, written as decimal literals.
            if (x > 10000)
            {
                Value_String = String.Format("0,.{0}K", decimals);
            }

            if (x > 1000000) Value_String = String.Format("0,,.{0}M", decimals);

            if (x > 1000000000) Value_String = String.Format("0,,,.{0}B", decimals);

            if (x > 1000000000000) Value_String = String.Format("0,,,,.{0}T", decimals);

            return (string)Value_String;
        }

        /// <summary>
        /// get exception message
        /// </summary>
        public static string ExtendedMessage(this Exception ex, int maxOutputLines = -1)
        {
            // The report lists the message and then only the first inner exception's message, then
            // the stack trace, with "\r\n" between sections.
            StringBuilder ems = new StringBuilder("Exception details:\r\n");
            ems.AppendFormat("{0}\r\n", ex.Message);
            if (ex.InnerException != null)
            {
                ems.AppendFormat("Inner exception:\r\n{0}\r\n", ex.InnerException.Message);
            }
            ems.AppendFormat("Stacktrace:\r\n{0}", ex.StackTrace);
            // A positive limit keeps only the first maxOutputLines non-empty lines. A message with
            // embedded line breaks counts as several lines.
            if (maxOutputLines > 0)
            {
                string output = ems.ToString();
                string[] lines = output.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                if (lines is string[])
                {
                    if (lines.Length < maxOutputLines)
                    {
                        // Fewer lines than the limit returns the text as built, blank lines
                        // included.
                        return output;
                    }
                    else
                    {
                        // Otherwise the text is rebuilt from the split lines, so blank lines are
                        // dropped and each kept line ends with AppendLine.
                        ems.Clear();
                        for (int c = 0; c < lines.Length; c++)
                        {
                            if (c >= maxOutputLines) break;
                            else ems.AppendLine(lines[c]);
                        }
                    }
                }
            }
            return ems.ToString();
        }

        /// <summary>
        ///  Replaces all invalid filepath chars from a string
        /// </summary>
        public static string RemoveInvalidFilePathCharacters(this string filename, string replaceChar = "")
        {
            // The invalid file name and path characters are joined, and Regex.Escape makes each
            // one a literal inside the pattern.
            string invalidChars = System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars()) + new string(System.IO.Path.GetInvalidPathChars()));
            string invalidReStr = string.Format(SecureLoadSave.Ⴅ(1091357645, '¿', 4), invalidChars);
            System.Text.RegularExpressions.Regex repInvalidChars = new System.Text.RegularExpressions.Regex(invalidReStr);

            // Every match is replaced by replaceChar. The default empty string deletes the
            // character.
            return repInvalidChars.Replace(filename, replaceChar);
           
        }

        // helper function
        // for fast removing of all html tags
        public static string StripHTMLTags(this string source, char replaceWith = (char)0)
        {
            // The output can never be longer than the input, because each input character writes
            // at most one output character. A buffer of the source length is therefore enough.
            char[] block = new char[source.Length];
            int blockIdx = 0;
            bool isBlock = false;

            for (int i = 0; i < source.Length; ++i)
            {
                char let = source[i];

                if (let == '<')
                {
                    // The default (char)0 inserts nothing. Any other character takes the place of
                    // each tag, so "a<b>c" with ' ' gives "a c" instead of "ac".
                    if (replaceWith > 0)
                    {
                        block[blockIdx] = replaceWith;
                        blockIdx += 1;
                    }

                    isBlock = true;
                }
                else if (let == '>')
                {
                    // A '>' is never copied. Outside a tag it is simply dropped, and a '<' with no
                    // closing '>' drops the rest of the text.
                    isBlock = false;
                }
                else if (isBlock == false)
                {
                    block[blockIdx] = let;
                    blockIdx += 1;
                }
            }

            return new string(block, 0, blockIdx);
        }
    }
}
