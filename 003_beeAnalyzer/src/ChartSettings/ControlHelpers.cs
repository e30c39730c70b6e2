/*
 * Maps a chart time frame to a display label and offers thin wrappers that read or set one
 * property on chart, tab, grid or timer controls. GetTimeFrameLabel picks one lookup call per time
 * frame, and each call receives its own fixed argument set. Every wrapper first XORs its two
 * numeric arguments and acts only when the result matches that wrapper's constant. On a mismatch a
 * setter does nothing and a getter returns null or false. The static constructor runs before the
 * first member is used.
 */
namespace ChartSettings
{
    /// <summary>
    /// Visual Basic treats the class as a module, so VB callers can use its members without naming
    /// the class.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    static class ControlHelpers
    {
        /// <summary>
        /// Each listed time frame has its own branch with distinct arguments, so adding an enum
        /// member needs a new case here or it falls to the default label.
        /// </summary>
        public static string GetTimeFrameLabel(fenviLin.TimeFrame timeFrame, beeAnalyzer.Lingua language)
        {
            System.Collections.Generic.IEnumerable<char> label = default;
            switch (timeFrame)
            {
                case fenviLin.TimeFrame.Minute1:
                    {
                        label = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႥႨ(null, 0, 1, 1811417166);
                        // The result is typed as a char sequence, so this cast throws
                        // InvalidCastException if the call returns a char sequence that is not a
                        // string.
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Minutes5:
                    {
                        label = beeAnalyzer.BackTestReport_Time.ႰႳ(0, 46471039, 4, null);
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Minutes10:
                    {
                        label = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႥႨ(null, 5, 1, 1811417158);
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Minutes15:
                    {
                        label = beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.ႭႷ(null, 1901485213, 5);
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Minutes30:
                    {
                        label = beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.Ⴄ(21, typeof(beeAnalyzer.ISpecializedRibbonBar), 2, 1909269109);
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Hour1:
                    {
                        label = beeAnalyzer.My.Resources.Resources.Ⴀ('î', 7, 652510191, typeof(beeAnalyzer.GeneralReportTemplateApplicationMode_Enum));
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Hours4:
                    {
                        label = beeAnalyzer.BackTestReport_Daily.ႭႨ(8, 281635751, null);
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Daily:
                    {
                        label = beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.ႭႷ(null, 1901485204, 4);
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Weekly:
                    {
                        label = beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.Ⴄ(11, typeof(beeAnalyzer.BackTestReport_Trades), 2, 1909269070);
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Monthly:
                    {
                        label = beeAnalyzer.My.Resources.Resources.Ⴀ('¢', 1, 652510191, typeof(ResourceMarker));
                        return (string)label;
                    }

                case fenviLin.TimeFrame.Yearly:
                    {
                        label = beeAnalyzer.BackTestReport_Daily.ႭႨ(2, 281635751, null);
                        return (string)label;
                    }

                // None has no label and yields null, so callers must handle a null result.
                case fenviLin.TimeFrame.None:
                    {
                        return default;
                    }

                // Any value not listed above, such as an out-of-range cast integer, gets this
                // fallback label.
                default:
                    {
                        label = beeAnalyzer.BackTestReport_Daily.ႭႨ(4, 281635745, null);
                        return (string)label;
                    }
            }
        }

        [System.Security.SecuritySafeCritical()]
        static ControlHelpers()
        {
            beeAnalyzer.MyNRichTextLabel.Ⴐ();
        }

        /// <summary>
        /// Returns the axis title only when key XOR salt is 122. For example, key 0 and salt 122
        /// gives 122 and returns the title, while key 1 and salt 122 gives 123 and returns null.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static string GetAxisTitle<T0>(T0 axis, int key, short salt)
            where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            if ((key ^ salt) != 122)
            {
                return null;
            }

            return axis.Title;
        }

        /// <summary>
        /// Binds the tab item to the panel, but only when key XOR salt is 34. Otherwise the panel's
        /// current tab item is left unchanged.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void AssignTabItem<T0, T1>(T1 panel, T0 item, char salt, int key)
            where T0 : DevComponents.DotNetBar.SuperTabItem
            where T1 : DevComponents.DotNetBar.SuperTabControlPanel
        {
            if ((key ^ salt) == 34)
            {
                panel.TabItem = item;
            }
        }

        /// <summary>
        /// Changes the style's alignment only when key XOR salt is 99, and silently leaves it
        /// unchanged otherwise.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void SetItemAlignment<T0>(T0 style, System.Drawing.StringAlignment alignment, int salt, int key)
            where T0 : DevComponents.DotNetBar.ItemStyle
        {
            if ((key ^ salt) == 99)
            {
                style.Alignment = alignment;
            }
        }

        /// <summary>
        /// Returns the chart's printing manager only when salt XOR key is 33, otherwise null. For
        /// example, 1 and 32 give 33 and pass.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static System.Windows.Forms.DataVisualization.Charting.PrintingManager GetPrintingManager<T0>(T0 chart, short key, short salt)
            where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            if ((salt ^ key) != 33)
            {
                return null;
            }

            return chart.Printing;
        }

        /// <summary>
        /// Sets the scroll bar size only when key XOR salt is 32. A short key is widened to int
        /// before the XOR, so a negative key sign-extends.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void SetScrollBarSize<T0>(T0 scrollBar, double size, short key, int salt)
            where T0 : System.Windows.Forms.DataVisualization.Charting.AxisScrollBar
        {
            if ((key ^ salt) == 32)
            {
                scrollBar.Size = size;
            }
        }

        /// <summary>
        /// Both chars are promoted to int before the XOR. The index is assigned only when the
        /// result is 69, so pairs like 'A' (65) and 4 pass.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, char key, char salt)
            where T0 : Nevron.UI.WinForm.Controls.NTabControl
        {
            if ((key ^ salt) == 69)
            {
                tabControl.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Assigns the grid text colour only when key XOR salt is 65, and makes no change
        /// otherwise.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void SetTextColor<T0>(T0 style, System.Drawing.Color color, int key, char salt)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            if ((key ^ salt) == 65)
            {
                style.TextColor = color;
            }
        }

        /// <summary>
        /// A mismatch returns false, which callers cannot tell apart from an element that is really
        /// hidden.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static bool GetElementVisible<T0>(T0 element, int key, char salt)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            if ((salt ^ key) != 108)
            {
                return false;
            }

            return element.Visible;
        }

        /// <summary>
        /// Starts the timer only when key XOR salt is 20. Otherwise the timer keeps its current
        /// running state.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void StartTimer<T0>(T0 timer, int key, short salt)
            where T0 : System.Windows.Forms.Timer
        {
            if ((key ^ salt) == 20)
            {
                timer.Start();
            }
        }
    }
}
