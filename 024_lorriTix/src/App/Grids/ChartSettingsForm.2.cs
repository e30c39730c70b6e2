/*
 * Static helpers that each do one property set, property read or call on a WinForms, DotNetBar,
 * charting, logging or serialization object, but only when two trailing arguments XOR to a
 * constant fixed per method. When that check fails, setters do nothing and getters return null or
 * false. Some helpers subtract the constant from the XOR and use the result as a selector, so 0
 * and 1 pick different members. A static constructor runs one call before the class is first used,
 * and MenuControls just holds menu items and panels.
 */
extern alias DataFeed038;
using System;
using System.ComponentModel;
using System.Linq;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar.Metro;
using System.Security;
using lorriTix;
using zalneBex;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace App.Grids
{
    internal sealed partial class ChartSettingsForm : MetroForm
    {
        /// <summary>
        /// The static constructor runs once, before the first access to any static member of this
        /// class or the first instance is created.
        /// </summary>
        [SecuritySafeCritical]
        static ChartSettingsForm()
        {
            JohansenCointegrationResults.Ⴓ();
        }


        /// <summary>
        /// Worked gate: ts = 0x60 and ve = 0x0B give 0x60 ^ 0x0B = 0x6B, so the span is set to pi.
        /// Any other pair leaves the layout unchanged. The short is widened to int before the XOR.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyColumnSpan<T0, T1>(T0 T0i, T1 T1e, int pi, short ts, int ve) where T0 : TableLayoutPanel where T1 : System.Windows.Forms.Control
        {
            if ((ve ^ ts) - 0x6B == 0)
            {
                T0i.SetColumnSpan(T1e, pi);
            }
        }

        /// <summary>
        /// Returns null when the gate fails, so callers cannot tell a failed gate from a grid
        /// element whose SuperGrid is null.
        /// </summary>
        [SecuritySafeCritical]
        internal static SuperGridControl GetSuperGrid<T0>(T0 T0c, int ce, int pi) where T0 : GridElement
        {
            if ((pi ^ ce) - 0x54 == 0)
            {
                return T0c.SuperGrid;
            }
            return null;
        }

        /// <summary>
        /// The chars are XORed as their UTF-16 code values, and the write happens only when that
        /// XOR equals 0x79.
        /// </summary>
        [SecuritySafeCritical]
        internal static void WriteChartSelection<T0, T1>(T1 T1c, T0 T0e, char pp, char t) where T0 : ChartSelection where T1 : System.IO.BinaryWriter
        {
            if ((pp ^ t) - 0x79 == 0)
            {
                DataFeed038::DataFeed.SerializationSupport.Write(T1c, T0e);
            }
        }

        [SecuritySafeCritical]
        internal static string ResolveSavePath<T0, T1, T2>(T0 T0c, T1 T1e, T2 T2p, short t, int v) where T0 : class where T1 : class where T2 : class
        {
            // Selector 0 concatenates and 1 opens the save dialog. Any other value, including
            // negatives from XOR results below 0x0E, returns null.
            int selector = (v ^ t) - 0x0E;
            if (selector == 0)
            {
                // `as string` yields null for arguments that are not strings, and string.Concat
                // treats null as empty, so such arguments drop out of the result.
                return string.Concat(T0c as string, T1e as string, T2p as string);
            }
            if (selector == 1)
            {
                return beeUI.Globals.SaveDialog(T0c as string, T1e as string, T2p as string);
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void ConfigureDoubleInput<T0>(T0 T0c, double ce, int pi, int t) where T0 : DoubleInput
        {
            // An XOR of 0x2E sets Increment and 0x2F sets MaxValue. Anything else changes neither.
            int selector = (t ^ pi) - 0x2E;
            if (selector == 0)
            {
                T0c.Increment = ce;
            }
            else if (selector == 1)
            {
                T0c.MaxValue = ce;
            }
        }

        [SecuritySafeCritical]
        internal static void LogInfo<T0, T1>(T0 T0c, T1 T1e, int pi, int ts) where T0 : Logger
        {
            // Logging needs pi and ts to differ only in the lowest bit, for example 4 and 5 (4 ^ 5
            // = 1).
            if ((pi ^ ts) - 1 == 0)
            {
                T0c.Info(T1e);
            }
        }

        [SecuritySafeCritical]
        internal static void ApplySplitterColors<T0>(T0 T0c, eColorSchemePart ce, char pp, short ts) where T0 : ExpandableSplitter
        {
            // An XOR of 0x57 sets the normal background scheme part and 0x58 the dark grip part,
            // so one call never sets both.
            int selector = (pp ^ ts) - 0x57;
            if (selector == 0)
            {
                T0c.BackColorSchemePart = ce;
            }
            else if (selector == 1)
            {
                T0c.GripDarkColorSchemePart = ce;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyHotSplitterColor<T0>(T0 T0c, eColorSchemePart ce, short pp, char t) where T0 : ExpandableSplitter
        {
            // The hover background is set here, apart from ApplySplitterColors, and is gated by
            // its own constant.
            if ((t ^ pp) - 0x53 == 0)
            {
                T0c.HotBackColorSchemePart = ce;
            }
        }

        [SecuritySafeCritical]
        internal static SeriesCollection GetChartSeries<T0>(T0 T0c, char pp, int ts) where T0 : Chart
        {
            // On a failed gate the result is null rather than an empty collection, so callers that
            // iterate it must check first.
            if ((pp ^ ts) - 0x5D == 0)
            {
                return T0c.Series;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static Axis GetSecondaryXAxis<T0>(T0 T0c, char pp, char t) where T0 : ChartArea
        {
            if ((t ^ pp) - 0x47 == 0)
            {
                return T0c.AxisX2;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetAxisMaximum<T0>(T0 T0c, double ce, short pi, short ts) where T0 : Axis
        {
            // Both shorts are widened to int before the XOR, which must equal 0x24 for Maximum to
            // be written.
            if ((ts ^ pi) - 0x24 == 0)
            {
                T0c.Maximum = ce;
            }
        }

        [SecuritySafeCritical]
        internal static GridVirtualRows GetVirtualRows<T0>(T0 T0c, int ce, char pp) where T0 : GridPanel
        {
            if ((ce ^ pp) - 0x6B == 0)
            {
                return T0c.VirtualRows;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static bool IsControlEnabled<T0>(T0 T0c, int ce, short pi) where T0 : System.Windows.Forms.Control
        {
            if ((pi ^ ce) - 0x31 == 0)
            {
                return T0c.Enabled;
            }
            return false;
        }

        /// <summary>
        /// Holds references to context-menu items, separators, a close button, labels and panels.
        /// The empty constructor assigns nothing, so every field stays null until other code sets
        /// it.
        /// </summary>
        internal sealed class MenuControls
        {
            internal EventHandler<EventArgs> ItemClickHandler;
            internal IContainer Components;
            internal ToolStripMenuItem CopyMenuItem;
            internal ToolStripMenuItem PasteMenuItem;
            internal ToolStripSeparator FirstSeparator;
            internal ToolStripMenuItem ClearMenuItem;
            internal ToolStripMenuItem ResetMenuItem;
            internal ToolStripSeparator SecondSeparator;
            internal ToolStripMenuItem ExportMenuItem;
            internal ToolStripMenuItem ImportMenuItem;
            internal ToolStripMenuItem ShowMenuItem;
            internal ToolStripMenuItem HideMenuItem;
            internal ToolStripMenuItem RefreshMenuItem;
            internal ToolStripSeparator ThirdSeparator;
            internal ButtonX CloseButton;
            internal PictureBox PreviewPictureBox;
            internal System.Windows.Forms.Label HeaderLabel;
            internal Panel HeaderPanel;
            internal System.Windows.Forms.Label FooterLabel;
            internal Panel FooterPanel;
            internal Panel ContentPanel;
            internal System.Windows.Forms.Label StatusLabel;

            internal MenuControls()
            {
            }
        }
    }
}
