/*
 * Adds to the partial Tools class a text-alignment enumeration and a serializable tag class whose
 * one boolean flag comes preset to true on a static shared instance.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;
using Color = System.Drawing.Color;
using Legend = System.Windows.Forms.DataVisualization.Charting.Legend;
using LegendCellColumnCollection = System.Windows.Forms.DataVisualization.Charting.LegendCellColumnCollection;
using MouseEventHandler = System.Windows.Forms.MouseEventHandler;
using Point = System.Drawing.Point;

namespace beeAnalyzer
{
    public partial class Tools
    {
        /// <summary>
        /// Members start at 1, so a default or zero-initialized TextAlignment holds 0, which
        /// matches no named member.
        /// </summary>
        public enum TextAlignment
        {
            left = 1,
            right = 2,
            center = 3
        }

        [Serializable]
        public class TagPerTitle
        {
            /// <summary>
            /// One static instance shared by every reader, so changing its field changes it for all
            /// of them.
            /// </summary>
            public static TagPerTitle Filigrana = new TagPerTitle
            {
                IsFiligrane = true
            };

            /// <summary>
            /// False on any instance created with plain new, unlike the shared instance above.
            /// </summary>
            public bool IsFiligrane;
        }
    }
}
