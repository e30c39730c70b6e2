/*
 * Gathers small static helpers that each forward one call or property assignment to a WinForms,
 * DotNetBar, chart or strategy object, plus three plain holders that group related controls and
 * values. The generic helpers constrain their first argument to the type whose member they touch,
 * so callers can pass concrete controls without casting. Only SetTextBoxFlags branches on its
 * numeric arguments, using them to pick which text box property to set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq ;

using IxroLio.UI;

using beeUI ;
using galdaLio ;
using galdaLio.Strategies ;
using calneVo ;
using zalneBex;

using IxroLio.Payoff ;
using IxroLio.Payoff.Controls;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hedging.Controls
{
    internal partial class ControlHelpers : AbstractPartControl
    {
        /// <summary>
        /// Returns Logger.Iceberg for every key and salt.
        /// </summary>
        internal static Logger GetDefaultLogger(short key, char salt)
        {
            return Logger.Iceberg;
        }

        /// <summary>
        /// Math.Max gives the larger value, for example 2.5 for (2.5, -1), and NaN if either input
        /// is NaN.
        /// </summary>
        internal static double ComputeMaxValue(double first, double second, int key, char salt)
        {
            return Math.Max(first, second);
        }

        internal static bool IsGridElementVisible<T0>(T0 element, char salt, int key) where T0 : GridElement
        {
            return element.Visible;
        }

        internal static void SetButtonShortcut<T0>(T0 button, eShortcut shortcut, short key, char salt) where T0 : InputButtonSettings
        {
            button.Shortcut = shortcut;
        }

        internal static void SetCheckBoxState<T0>(T0 checkBox, CheckState state, int key, char salt) where T0 : CheckBoxX
        {
            checkBox.CheckState = state;
        }

        /// <summary>
        /// The branch is chosen by (key ^ salt) - 67 == 1, so only an XOR of 68 sets WordWrap. For
        /// example, key 0 with salt 'D' (68) sets WordWrap, and any other XOR result sets ReadOnly.
        /// </summary>
        internal static void SetTextBoxFlags<T0>(T0 textBox, bool value, char salt, int key) where T0 : TextBoxBase
        {
            if ((key ^ salt) - 67 == 1)
                textBox.WordWrap = value;
            else
                textBox.ReadOnly = value;
        }

        /// <summary>
        /// The `as` cast turns a non-string argument into null rather than throwing, so only string
        /// arguments append real text.
        /// </summary>
        internal static void AppendTextToControl<T0, T1>(T1 textBox, T0 text, int key, char salt) where T0 : class where T1 : TextBoxBase
        {
            textBox.AppendText(text as string);
        }

        internal static void DisposeStrategyContext<T0>(T0 context, int key, short salt) where T0 : StrategyContext
        {
            context.Dispose();
        }

        /// <summary>
        /// The path goes through `as string`, so a non-string argument reaches LoadFromFile as
        /// null.
        /// </summary>
        internal static StrategyContext LoadStrategyContext<T0>(T0 path, short salt, int key) where T0 : class
        {
            return StrategyContext.LoadFromFile(path as string);
        }

        /// <summary>
        /// A non-string argument becomes null through `as`, and File.Delete then throws
        /// ArgumentNullException.
        /// </summary>
        internal static void DeleteFileAt<T0>(T0 path, int key, char salt) where T0 : class
        {
            File.Delete(path as string);
        }

        internal static void SetCrosshairVisibility<T0>(T0 charts, bool visible, short key, short salt) where T0 : ctlChartsCompound
        {
            charts.HasCrosshair = visible;
        }

        /// <summary>
        /// Groups the periodicity, slot index, threshold strip line, colour and layout pieces of
        /// one chart panel so they can be passed around as one object.
        /// </summary>
        internal sealed class ChartPanelControls
        {
            internal PeriodicityPair Periodicity;
            internal int SlotIndex;
            internal StripLine ThresholdLine;
            internal Color BorderColor;
            internal Panel ContentPanel;
            internal beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label FooterLabel;

            internal ChartPanelControls()
            {
            }
        }

        /// <summary>
        /// Keeps the selected security together with the layout, status label, three menu items and
        /// host panel that present it.
        /// </summary>
        internal sealed class SecurityMenuControls
        {
            internal Security SelectedSecurity;
            internal beeTableLayoutPanel RootLayout;
            internal System.Windows.Forms.Label StatusLabel;
            internal ToolStripMenuItem FirstMenuItem;
            internal ToolStripMenuItem SecondMenuItem;
            internal ToolStripMenuItem ThirdMenuItem;
            internal PanelEx HostPanel;

            internal SecurityMenuControls()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder these fields, so the struct cannot be
        /// marshalled to unmanaged code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ComponentBundle
        {
            internal Security ActiveSecurity;
            internal Color AccentColor;
            internal IContainer Components;
            internal MicroChart SparkChart;
            internal System.Windows.Forms.Label CaptionLabel;
            internal PanelEx DockPanel;
            internal StyleManagerAmbient StyleAmbient;
            internal GridColumn PriceColumn;
        }
    }

   
}
