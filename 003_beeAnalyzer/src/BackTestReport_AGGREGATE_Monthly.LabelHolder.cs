/*
 * Groups two small generic helpers and a plain field container inside the monthly aggregate
 * back-test report. One helper appends an array of tool-strip items to a tool-strip item
 * collection in a single call. The other sets the background hatch style on a chart's data-point
 * custom properties. The container holds references to rich-text label controls and super-tab
 * panels so they can be handed around as one object. Beyond those fields nothing here keeps state,
 * and the helpers need no particular call order.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Monthly : BackTestReportBase_Aggregate
    {
        internal sealed partial class ႣႷႨႨ
        {
            /// <summary>
            /// Generic over any ToolStripItemCollection type, so a derived collection is accepted
            /// without a cast. The whole array goes through one AddRange call, which appends the
            /// items in array order after any items already present.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static void AddToolStripItems<T0>(T0 collection, ToolStripItem[] items, short @as, short by) where T0 : ToolStripItemCollection
            {
                collection.AddRange(items);
            }

            /// <summary>
            /// Accepts a Series or a DataPoint, since both derive from DataPointCustomProperties.
            /// The new style replaces any earlier one, and passing ChartHatchStyle.None removes the
            /// hatching.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static void SetBackHatchStyle<T0>(T0 properties, ChartHatchStyle hatchStyle, short @as, short by) where T0 : DataPointCustomProperties
            {
                properties.BackHatchStyle = hatchStyle;
            }

            /// <summary>
            /// Has no behaviour of its own. Its fields start out null, so code that fills them must
            /// assign each label and panel before anything reads it.
            /// </summary>
            internal sealed class LabelHolder
            {
                /// <summary>
                /// Label1 through Label53 are numbered consecutively with no gaps, and each is a
                /// separate field rather than an array element.
                /// </summary>
                internal MyNRichTextLabel Label1;
                internal MyNRichTextLabel Label2;
                internal MyNRichTextLabel Label3;
                internal MyNRichTextLabel Label4;
                internal MyNRichTextLabel Label5;
                internal MyNRichTextLabel Label6;
                internal MyNRichTextLabel Label7;
                internal MyNRichTextLabel Label8;
                internal MyNRichTextLabel Label9;
                internal MyNRichTextLabel Label10;
                internal MyNRichTextLabel Label11;
                internal MyNRichTextLabel Label12;
                internal MyNRichTextLabel Label13;
                internal MyNRichTextLabel Label14;
                internal MyNRichTextLabel Label15;
                internal MyNRichTextLabel Label16;
                internal MyNRichTextLabel Label17;
                internal MyNRichTextLabel Label18;
                internal MyNRichTextLabel Label19;
                internal MyNRichTextLabel Label20;
                internal MyNRichTextLabel Label21;
                internal MyNRichTextLabel Label22;
                internal MyNRichTextLabel Label23;
                internal MyNRichTextLabel Label24;
                internal MyNRichTextLabel Label25;
                internal MyNRichTextLabel Label26;
                internal MyNRichTextLabel Label27;
                internal MyNRichTextLabel Label28;
                internal MyNRichTextLabel Label29;
                internal MyNRichTextLabel Label30;
                internal MyNRichTextLabel Label31;
                internal MyNRichTextLabel Label32;
                internal MyNRichTextLabel Label33;
                internal MyNRichTextLabel Label34;
                internal MyNRichTextLabel Label35;
                internal MyNRichTextLabel Label36;
                internal MyNRichTextLabel Label37;
                internal MyNRichTextLabel Label38;
                internal MyNRichTextLabel Label39;
                internal MyNRichTextLabel Label40;
                internal MyNRichTextLabel Label41;
                internal MyNRichTextLabel Label42;
                internal MyNRichTextLabel Label43;
                internal MyNRichTextLabel Label44;
                internal MyNRichTextLabel Label45;
                internal MyNRichTextLabel Label46;
                internal MyNRichTextLabel Label47;
                internal MyNRichTextLabel Label48;
                internal MyNRichTextLabel Label49;
                internal MyNRichTextLabel Label50;
                internal MyNRichTextLabel Label51;
                internal MyNRichTextLabel Label52;
                internal MyNRichTextLabel Label53;
                /// <summary>
                /// Keeping the two tab panels beside the labels means one LabelHolder reference
                /// carries both the panels and the labels.
                /// </summary>
                internal SuperTabControlPanel Panel1;
                internal SuperTabControlPanel Panel2;
            }
        }
    }
}
