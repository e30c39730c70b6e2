using System;

namespace beeAnalyzer
{
    public partial class MyNTreeNode_RootSignal
    {
        // holder of a node's normal image name (MyNTreeNode.My_Normal_Image_NAME)
        public class ႥႠ
        {
            public object Ⴃ;
        }
    }

    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        public partial class TagPerPoints
        {
            // holder of a grid panel's report source type (MyGridPanel.MyBackGroundObject)
            public class TagObject
            {
                public Type GOTOREPORT;
            }
        }
    }

    // The string table of this decoder is not in the source.
    public partial class BackTestReportBase_Aggregate
    {
        internal static string Ⴓ(object key1, int key2, int key3) => "";
    }
}
