using System.Security;

namespace beeAnalyzer
{
    public partial class BackTestReport_Summary_Piramiding : BackTestReportBase_Signal
    {
        [SecuritySafeCritical]
        internal static int GetMouseY<T0>(T0 mouseArgs, int firstKey, short secondKey) where T0 : global::System.Windows.Forms.MouseEventArgs
        {
            int result = default;
            int step = default;
            int counter = 0;
            int offset;
            int state;

            char[] keysA = SupportoGrafici.Ⴄ;
            char[] keysB = global::ႷႷ.ႼႤ.ႣႥ;
            int[] keysC = BackTestReport_ChartDotNet.ႣႷႨႠ.Ⴀ;

            state = 2;

            while (true)
            {
                switch (state)
                {
                    case 2:
                    case 3:
                        counter = 0;
                        state = 0;
                        break;
                    case 0:
                        state = ((firstKey ^ secondKey) - 51 ^ counter) == 0 ? 7 : keysA[24] - 12036;
                        break;
                    case 1:
                    case 4:
                        result = 5;
                        state = 10;
                        break;
                    case 7:
                        result = mouseArgs.Y;
                        state = 10;
                        break;
                    case 10:
                        counter++;
                        step = 2250;
                        state = 6;
                        break;
                    case 6:
                        offset = 90;
                        state = (750 < step / 3 - offset) ? keysB[373] - 40334 : 5;
                        break;
                    case 5:
                        return result;
                    case 8:
                        state = keysC[330] - keysC[330];
                        break;
                    default:
                        state = 3;
                        break;
                }
            }
        }

        [SecuritySafeCritical]
        internal static void SetAnnotationAxisY<T0, T1>(T1 annotation, T0 axis, short firstKey, char secondKey)
            where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis
            where T1 : global::System.Windows.Forms.DataVisualization.Charting.Annotation
        {
            int counter = default;
            int parity = default;
            int state;

            int[] keysA = BackTestReport_ChartDotNet.ႣႷႨႠ.Ⴀ;
            char[] keysB = SupportoGrafici.Ⴄ;
            char[] keysC = global::ႷႷ.ႼႤ.ႣႥ;

            state = 0;

            while (true)
            {
                switch (state)
                {
                    case 1:
                        state = ((secondKey ^ firstKey) - 31 ^ counter) == 0 ? 8 : keysA[215] - 14399;
                        break;
                    case 6:
                        state = 9;
                        break;
                    case 4:
                    case 8:
                        annotation.AxisY = axis;
                        state = 9;
                        break;
                    case 9:
                        counter++;
                        state = 5;
                        break;
                    case 5:
                        parity = secondKey * secondKey;
                        parity = secondKey + parity;
                        state = 3;
                        break;
                    case 3:
                        state = keysB[92] - 61588;
                        break;
                    case 2:
                        state = (parity % 2 != 0) ? keysC[390] - 22578 : 7;
                        break;
                    case 7:
                        return;
                    default:
                        counter = 0;
                        state = 1;
                        break;
                }
            }
        }

        [SecuritySafeCritical]
        internal static global::fenviLin.Serie GetAssociatedSerie<T0>(T0 results, int firstKey, char secondKey) where T0 : global::fenviLin.BackTestResults
        {
            global::fenviLin.Serie result = default;
            int offset = default;
            int counter = 0;
            int limit;
            int state;

            char[] keysA = BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ;
            int[] keysB = BackTestReport_ChartDotNet.ႣႷႨႠ.Ⴀ;
            int[] keysC = MyNTreeNode.Ⴗ;

            state = 0;

            while (true)
            {
                switch (state)
                {
                    case 0:
                        counter = 0;
                        state = 6;
                        break;
                    case 6:
                        state = ((secondKey ^ firstKey) - 44 ^ counter) == 0 ? 11 : keysA[434] - 236;
                        break;
                    case 8:
                        result = null;
                        state = 1;
                        break;
                    case 11:
                        result = results.SerieAssociata;
                        state = 1;
                        break;
                    case 1:
                    case 4:
                        counter++;
                        state = 10;
                        break;
                    case 10:
                        offset = 242;
                        state = 2;
                        break;
                    case 2:
                        limit = 585;
                        state = (4095 > limit - offset * 7) ? keysA[211] - 64795 : 9;
                        break;
                    case 9:
                        state = keysB[0] - 19175;
                        break;
                    case 7:
                        return result;
                    case 5:
                        state = keysC[2] - 34656;
                        break;
                    default:
                        state = 0;
                        break;
                }
            }
        }

        [SecuritySafeCritical]
        internal static void SetProgressMinimum<T0>(T0 progressBar, int minimum, int firstKey, short secondKey) where T0 : global::DevComponents.DotNetBar.Controls.ProgressBarX
        {
            int counter = 0;
            int lower, upper, state;

            char[] keysA = SupportoGrafici.Ⴄ;
            char[] keysB = BackTestReport_AGGREGATE_Comparision.ႣႳ;
            char[] keysC = BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ;
            byte[] keysD = BackTestReport_WinLoss.ႤႰ;

            state = 5;

            while (true)
            {
                switch (state)
                {
                    case 0:
                    case 3:
                        progressBar.Minimum = minimum;
                        state = 7;
                        break;
                    case 1:
                        state = ((firstKey ^ secondKey) - 103 ^ counter) == 0 ? 3 : keysB[79] - 39392;
                        break;
                    case 4:
                    case 9:
                        state = 7;
                        break;
                    case 7:
                        counter++;
                        lower = 285;
                        upper = 305;
                        state = (610 > upper - lower * 2) ? 2 : keysC[416] - 40087;
                        break;
                    case 8:
                        state = keysD[270] - 145;
                        break;
                    case 2:
                        return;
                    default:
                        counter = 0;
                        state = keysA[2] - 24921;
                        break;
                }
            }
        }

        [SecuritySafeCritical]
        internal static bool SelectFirstRibbonTab<T0>(T0 ribbon, char firstKey, char secondKey) where T0 : global::DevComponents.DotNetBar.RibbonControl
        {
            bool selected = default;
            int counter = 0;
            int state;

            byte[] keysA = BackTestReport_WinLoss.ႤႰ;
            char[] keysB = SupportoGrafici.Ⴄ;
            int[] keysC = MyNTreeNode.Ⴗ;
            char[] keysD = BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ;

            state = 4;

            while (true)
            {
                switch (state)
                {
                    case 4:
                        counter = 0;
                        state = 2;
                        break;
                    case 2:
                        state = ((secondKey ^ firstKey) - 56 ^ counter) == 0 ? keysA[218] - 47 : 8;
                        break;
                    case 8:
                        selected = false;
                        state = 10;
                        break;
                    case 1:
                    case 9:
                        selected = ribbon.SelectFirstVisibleRibbonTab();
                        state = keysB[38] - 26149;
                        break;
                    case 10:
                        counter++;
                        state = 11;
                        break;
                    case 11:
                        state = (secondKey * secondKey + secondKey) % 2 == 0 ? keysC[85] - 51548 : 3;
                        break;
                    case 3:
                        state = 2;
                        break;
                    case 5:
                    case 7:
                        bool outcome = selected;
                        SupportoGrafici.Ⴄ[129] = (char)(SupportoGrafici.Ⴄ[129] & SupportoGrafici.Ⴄ[10] & 250);
                        return outcome;
                    case 0:
                        state = keysD[292] - 63560;
                        break;
                    default:
                        state = 4;
                        break;
                }
            }
        }

        internal sealed class SummaryLabelControls
        {
            internal global::beeAnalyzer.MyNRichTextLabel Label1;
            internal global::beeAnalyzer.MyNRichTextLabel Label2;
            internal global::beeAnalyzer.MyNRichTextLabel Label3;
            internal global::beeAnalyzer.MyNRichTextLabel Label4;
            internal global::beeAnalyzer.MyNRichTextLabel Label5;
            internal global::beeAnalyzer.MyNRichTextLabel Label6;
            internal global::beeAnalyzer.MyNRichTextLabel Label7;
            internal global::beeAnalyzer.MyNRichTextLabel Label8;
            internal global::DevComponents.DotNetBar.SuperTabControlPanel TabPanel;

            internal SummaryLabelControls()
            {
            }
        }

        internal sealed class SummaryGridControls
        {
            internal global::System.Windows.Forms.BindingSource BindingSource;
            internal global::beeAnalyzer.MySuperGrid Grid;
            internal global::DevComponents.DotNetBar.SuperTabControlPanel TabPanel;
            internal global::DevComponents.DotNetBar.PanelEx Panel;
            internal global::beeUI.beeTableLayoutPanel Layout;

            internal SummaryGridControls()
            {
            }
        }
    }
}
