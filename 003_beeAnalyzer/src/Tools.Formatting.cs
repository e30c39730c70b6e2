/*
 * Styles chart axes and titles, and builds report text by filling token placeholders in template
 * strings. ApplyAxisColors and ApplyTitleColors change the chart objects they are given in place.
 * FormatValueText, FormatColoredText and FormatAlignedText each pick a template, get a set of
 * token strings, and replace them with the value or text, the color name and the code. The isWord
 * flag picks one of two sets of replacements. FormatValueText calls GetColorByValue when no color
 * is given, so the number itself can choose its color.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class Tools
    {
        internal static void ApplyAxisColors(Axis axis, Color fore, Color textfore)
        {
            // A null axis is skipped without error, so callers can pass an axis that may not
            // exist.
            if (axis is object)
            {
                BackTestReport_AGGREGATE_GANTT.TagPerInterval.SetLineColor<Axis>(axis, textfore, 'ˁ', 709);
                BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.GetMajorTickMark<Axis>(axis, 934, 915).LineColor = textfore;
                // The element returned here gets the fore color and, on the next line, a dotted
                // dash style; every other colored part of the axis uses textfore.
                BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(axis, 727, 755).LineColor = fore;
                BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(axis, 271, 299).LineDashStyle = ChartDashStyle.Dot;
                axis.LabelStyle.ForeColor = textfore;
                // Each call creates new Font objects: labels use 8.75 pt regular and titles 9.75
                // pt bold, and the font family names come from the helper calls.
                axis.LabelStyle.Font = new Font(BackTestReport_Summary.ႳႷ(531608178, 0, 11), 8.75f, FontStyle.Regular);
                axis.TitleFont = new Font(BackTestReport_Summary.ႳႷ(531608183, 5, 6), 9.75f, FontStyle.Bold);
                axis.TitleForeColor = textfore;
            }
        }

        /// <summary>
        /// Every title gets the RGB of BGforeColor. Only the alpha channel changes: filigree titles
        /// get 48 of 255 (about 19% opacity), and all others are fully opaque.
        /// </summary>
        internal static void ApplyTitleColors(Chart chart, Color BGforeColor)
        {
            if (chart is object)
                foreach (Title title in chart.Titles)
                {
                    int alpha = 255;
                    if (title.Tag != null)
                    {
                        // When Tag is set it must be a TagPerTitle, because this direct cast
                        // throws on any other type.
                        TagPerTitle tag = (TagPerTitle)title.Tag;
                        if (tag != null && tag.IsFiligrane)
                        {
                            alpha = 48;
                        }
                    }
                    // FromArgb keeps the red, green and blue of BGforeColor and replaces only its
                    // alpha.
                    title.ForeColor = Color.FromArgb(alpha, BGforeColor);
                }
        }

        /// <summary>
        /// Saves each image in the list to a path made from RootDirectories followed by a string
        /// derived from that image's key. No separator is inserted here.
        /// </summary>
        public static void ExportImageListImages(string RootDirectories, System.Windows.Forms.ImageList IL)
        {
            // Starts at -1 and is incremented before use, so the first image reads Keys[0]. This
            // assumes the enumeration order of Images matches the index order of Keys.
            int num = -1;
            checked
            {
                IEnumerator enumerator = default(IEnumerator);
                try
                {
                    enumerator = IL.Images.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        Image image = (Image)enumerator.Current;
                        num++;
                        image.Save(RootDirectories + MyNTreeNode_AGGREGATE.Ⴓ<string>(IL.Images.Keys[num], 'ɩ', 595));
                    }
                }
                finally
                {
                    // The finally block disposes the enumerator even when Save throws partway
                    // through the list.
                    if (enumerator is IDisposable)
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the nearest DotNetBar Bar at or above the focused control, or null if nothing
        /// has focus or no Bar is among its ancestors.
        /// </summary>
        internal static DevComponents.DotNetBar.Bar GetActiveBar(System.Windows.Forms.Form form)
        {
            DevComponents.DotNetBar.Bar bar = null;
            if (form.ActiveControl == null)
            {
                return bar;
            }
            System.ComponentModel.IComponent component = form.ActiveControl;
            // The walk ends when Parent is null, because null fails the Control test. A focused
            // Bar is returned as itself.
            while (component is System.Windows.Forms.Control)
            {
                if (component is DevComponents.DotNetBar.Bar)
                {
                    bar = (DevComponents.DotNetBar.Bar)component;
                    break;
                }
                component = ((System.Windows.Forms.Control)component).Parent;
            }
            return bar;
        }

        internal static string FormatValueText(int commentCode, double detail, string format, Color webTag, bool isWord)
        {
            // With no color supplied, the sign of the value decides the color.
            if (webTag == Color.Empty)
            {
                webTag = GetColorByValue(detail, Color.Empty);
            }
            // ToString(format) follows the current culture, so decimal separators in the output
            // can differ between machines.
            string valueText = detail.ToString(format);
            // This check sees the color after the fallback, so the no-color template is used only
            // if GetColorByValue also returned Color.Empty.
            string template = webTag == Color.Empty
                ? BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 12, 1061735608)
                : BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 22, 1061735620);
            string codeToken = BackTestReport_Summary.ႳႳ(0, 1568489759, typeof(BackTestReport_ChartDotNet.s));
            string valueToken = BackTestReportBase_Aggregate.Ⴓ(null, 286985566, 3);
            string colorToken = BackTestReportBase_Aggregate.Ⴓ(null, 286985541, 1);
            string firstToken = BackTestReportBase_Aggregate.Ⴓ(format, 286985588, 6);
            string secondToken = BackTestReportBase_Aggregate.Ⴓ(format, 286985591, 3);
            if (isWord)
            {
                // The replacements run in order, so text put in by an earlier step is searched
                // again by the later tokens. For example, a value string that contains a later
                // token would be changed too.
                return template
                    .Replace(firstToken, BackTestReportBase_Aggregate.Ⴓ(null, 286985593, 4))
                    .Replace(secondToken, Informative.Ⴈ(6, 1284033689, format))
                    .Replace(valueToken, valueText)
                    .Replace(colorToken, BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.GetName(ref webTag, '!', '\u0002'))
                    .Replace(codeToken, commentCode.ToString());
            }
            // Outside the isWord branch the color is written as Color.Name, which gives "Red" for
            // a known color and an ARGB hex string such as "ff336699" otherwise.
            return template
                .Replace(firstToken, BackTestReport_AGGREGATE_Weekly.ႣႣ(2, null, 25, 1061735882))
                .Replace(secondToken, BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 17, 1061735872))
                .Replace(valueToken, valueText)
                .Replace(colorToken, webTag.Name)
                .Replace(codeToken, commentCode.ToString());
        }

        /// <summary>
        /// Works like FormatValueText but puts in the caller's text unchanged. An empty color
        /// chooses the other template directly, with no fallback color.
        /// </summary>
        internal static string FormatColoredText(int commentCode, string msgDescription, Color webTag, bool isWord)
        {
            string template = webTag == Color.Empty
                ? BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 7, 1061735615)
                : BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 17, 1061735622);
            string codeToken = BackTestReport_Summary.ႳႳ(3, 1568489756, typeof(BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ));
            string textToken = BackTestReportBase_Aggregate.Ⴓ(msgDescription, 286985563, 6);
            string colorToken = BackTestReportBase_Aggregate.Ⴓ(msgDescription, 286985540, 0);
            string firstToken = BackTestReportBase_Aggregate.Ⴓ(null, 286985591, 5);
            string secondToken = BackTestReportBase_Aggregate.Ⴓ(msgDescription, 286985584, 4);
            if (isWord)
            {
                return template
                    .Replace(firstToken, BackTestReportBase_Aggregate.Ⴓ(null, 286985589, 8))
                    .Replace(secondToken, Informative.Ⴈ(4, 1284033691, null))
                    .Replace(textToken, msgDescription)
                    .Replace(colorToken, BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.GetName(ref webTag, '«', '\u0088'))
                    .Replace(codeToken, commentCode.ToString());
            }
            return template
                .Replace(firstToken, BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 16, 1061735883))
                .Replace(secondToken, BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 10, 1061735886))
                .Replace(textToken, msgDescription)
                .Replace(colorToken, webTag.Name)
                .Replace(codeToken, commentCode.ToString());
        }

        /// <summary>
        /// Builds its template in parts. The prefix depends on whether the alignment is left, then
        /// a color-dependent part follows. Any alignment other than left also adds a suffix.
        /// </summary>
        internal static string FormatAlignedText(int commentCode, string msgDescription, Color webTag, bool isWord, TextAlignment align)
        {
            string text = BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 18, 1061735881);
            if (align != TextAlignment.left)
            {
                text = BackTestReport_Summary.ႳႳ(0, 1568489732, typeof(Lingua));
            }
            text = text + (webTag == Color.Empty
                ? BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 24, 1061735611)
                : BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 27, 1061735622));
            if (align != TextAlignment.left)
            {
                text = text + BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 26, 1061735549);
            }
            string alignToken = ႷႷ.ႼႠ.Ⴀ(1376381275, 3, typeof(controller.ImageType));
            string codeToken = BackTestReport_Summary.ႳႳ(4, 1568489755, typeof(MyCommand));
            string textToken = BackTestReportBase_Aggregate.Ⴓ(null, 286985564, 1);
            string colorToken = BackTestReportBase_Aggregate.Ⴓ(null, 286985541, 1);
            string firstToken = BackTestReportBase_Aggregate.Ⴓ(null, 286985594, 8);
            string secondToken = BackTestReportBase_Aggregate.Ⴓ(msgDescription, 286985585, 5);
            if (isWord)
            {
                return text
                    .Replace(firstToken, BackTestReportBase_Aggregate.Ⴓ(null, 286985589, 8))
                    .Replace(secondToken, Informative.Ⴈ(6, 1284033689, msgDescription))
                    .Replace(textToken, msgDescription)
                    .Replace(colorToken, BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.GetName(ref webTag, 'Ď', 'ĭ'))
                    .Replace(codeToken, commentCode.ToString())
                    .Replace(alignToken, align.ToString());
            }
            // The alignment token is replaced last, with the enum member name, for example "left"
            // for TextAlignment.left.
            return text
                .Replace(firstToken, BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 29, 1061735880))
                .Replace(secondToken, BackTestReport_AGGREGATE_Weekly.ႣႣ(7, null, 13, 1061735887))
                .Replace(textToken, msgDescription)
                .Replace(colorToken, webTag.Name)
                .Replace(codeToken, commentCode.ToString())
                .Replace(alignToken, align.ToString());
        }

        /// <summary>
        /// Picks a color from the sign of Value. The negative and positive colors change with the
        /// brightness of a derived color, and YourNeutralColor is used for zero unless it is
        /// Color.Empty.
        /// </summary>
        public static Color GetColorByValue(double Value, Color YourNeutralColor)
        {
            Color result = default(Color);
            BadColorMethod method = BadColorMethod.ZeroIsNeutral;
            Color negativeColor = TagPerLegendChart.Ⴗ(48, 36);
            Color positiveColor = TagPerLegendChart.Ⴗ(227, 246);
            Color neutralColor = YourNeutralColor;
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroParameters = ႷႷ.ႼႭ.GetMetroColorGeneratorParameters(196, 'ñ');
            int brightness = BackTestReport_AGGREGATE_GANTT.TagPerInterval.Luminance(beeAnalyzer.My.Resources.Resources.Ⴃ(ref metroParameters, '̜', 880), 'ˤ', 682);
            // 127 splits the 0–255 brightness range at its midpoint. Any brightness above it
            // switches to the second pair of negative and positive colors.
            if (brightness > 127)
            {
                negativeColor = beeAnalyzer.My.MyComputer.Ⴗ(903, 'ϔ');
                positiveColor = TagPerLegendChart.Ⴗ(471, 449);
            }
            if (neutralColor == Color.Empty)
            {
                // A default neutral color is chosen from the same brightness split.
                neutralColor = brightness <= 127 ? MyNTreeNode_RootSignal.Ⴀ(963, 912) : MyNTreeNode_RootSignal.Ⴀ(813, 889);
            }
            // When this helper returns true on Value, the negative color is returned without
            // checking the sign.
            if (BackTestReport_Summary_Piramiding.ႠႼ(Value, '˜', 702))
            {
                result = negativeColor;
            }
            else
            {
                switch (method)
                {
                    case BadColorMethod.ZeroIsBad:
                        result = Value > 0d ? positiveColor : negativeColor;
                        break;
                    case BadColorMethod.ZeroIsGood:
                        result = Value < 0d ? negativeColor : positiveColor;
                        break;
                    case BadColorMethod.ZeroIsNeutral:
                        // Traced examples: -2 gives the negative color, 3 gives the positive
                        // color, and exactly 0 gives the neutral color.
                        result = Value < 0d ? negativeColor : (Value != 0d ? positiveColor : neutralColor);
                        break;
                }
            }
            return result;
        }
    }
}
