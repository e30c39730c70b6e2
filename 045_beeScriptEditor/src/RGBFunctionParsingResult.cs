/*
 * Checks whether a FastColoredTextBox range holds an RGB(r, g, b) call and extracts its three
 * components. RGBFunctionParsing runs a series of checks and stops at the first one that fails. A
 * failure returns a result with IsRGBFunctionRange false and OriginalRange set. On success it also
 * fills R, G and B, plus a RGBFunctionRange that covers just the call.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using beeScriptEditor;
using FastColoredTextBoxNS;
using Microsoft.VisualBasic.CompilerServices;

namespace beeScriptEditor
{
    public class RGBFunctionParsingResult
    {
        /// <summary>
        /// True only when every check in RGBFunctionParsing passes. On failure RGBFunctionRange
        /// stays null, and R, G or B may already hold components parsed before the failing one.
        /// </summary>
        public bool IsRGBFunctionRange;
        public Range OriginalRange;
        public Range RGBFunctionRange;

        public int R;
        public int G;
        public int B;

        public RGBFunctionParsingResult()
        {
            IsRGBFunctionRange = false;
        }


        public static RGBFunctionParsingResult RGBFunctionParsing(Range OriginalRange)
        {
            var ret = new RGBFunctionParsingResult();
            var text = OriginalRange.Text;
            var OpenParPosition = 0;
            var CloseParPosition = 0;
            var regex = new Regex(@"\(");
            var matches = regex.Matches(text);
            // Exactly one '(' and exactly one ')' are required, with '(' first; otherwise the
            // range is not treated as an RGB call.
            if (matches.Count == 1)
            {
                OpenParPosition = matches[0].Index;
            }
            else
            {
                ret.IsRGBFunctionRange = false;
                ret.OriginalRange = OriginalRange;
                return ret;
            }

            var regex2 = new Regex(@"\)");
            var matches2 = regex2.Matches(text);
            if (matches2.Count == 1)
            {
                CloseParPosition = matches2[0].Index;
            }
            else
            {
                ret.IsRGBFunctionRange = false;
                ret.OriginalRange = OriginalRange;
                return ret;
            }

            if (OpenParPosition > CloseParPosition)
            {
                ret.IsRGBFunctionRange = false;
                ret.OriginalRange = OriginalRange;
                return ret;
            }

            // The text before '(', once trimmed, must equal "rgb" ignoring case, so " Rgb ("
            // passes.
            if (text.Substring(0, OpenParPosition).Trim().ToLower() !=
                ("RGB").ToLower())
            {
                ret.IsRGBFunctionRange = false;
                ret.OriginalRange = OriginalRange;
                return ret;
            }
            else
            {
                var text2 = text.Substring(OpenParPosition + 1, CloseParPosition - OpenParPosition - 1);

                var regex3 = new Regex(@"\,");
                var matches3 = regex3.Matches(text2);
                // Exactly two commas give three components. Each must parse as a short no larger
                // than 255, and they fill R, G and B in order.
                if (matches3.Count != 2)
                {
                    ret.IsRGBFunctionRange = false;
                    ret.OriginalRange = OriginalRange;
                    return ret;
                }

                var oo = text2.Split(',').ToList();
                var n = 0;
                for (var i = 0; i <= 2; i++)
                {
                    short numero = 0;
                    if (short.TryParse(oo[i].Trim(), out numero))
                    {
                        n += 1;
                        if (numero > 255)
                        {
                            ret.IsRGBFunctionRange = false;
                            ret.OriginalRange = OriginalRange;
                            return ret;
                        }
                        else
                        {
                            if (n == 1)
                            {
                                ret.R = numero;
                            }
                            else if (n == 2)
                            {
                                ret.G = numero;
                            }
                            else if (n == 3)
                            {
                                ret.B = numero;
                            }
                        }
                    }
                    else
                    {
                        ret.IsRGBFunctionRange = false;
                        ret.OriginalRange = OriginalRange;
                        return ret;
                    }
                }

                if (n == 3)
                {
                    ret.OriginalRange = OriginalRange;
                    ret.IsRGBFunctionRange = true;
                    // The call's range runs from the original start to just after ')', and both
                    // ends sit on the start line. Example: for the text "RGB(10, 20, 30);", ')' is
                    // at index 14, so the end column is Start.iChar + 15 and the trailing ';' is
                    // left out.
                    ret.RGBFunctionRange = new Range(OriginalRange.tb,
                        new Place(OriginalRange.Start.iChar, OriginalRange.Start.iLine),
                        new Place(OriginalRange.Start.iChar + CloseParPosition + 1, OriginalRange.Start.iLine));


                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
