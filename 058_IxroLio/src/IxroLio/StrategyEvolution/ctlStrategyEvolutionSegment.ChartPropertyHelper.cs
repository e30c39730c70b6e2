/*
 * Wraps single property reads and writes, event subscriptions and disposal for chart titles, table
 * layouts, DotNetBar panels, item styles, dock managers and strategy snapshots in static generic
 * methods. Each method takes two short, int or char keys and acts only when their XOR, minus a
 * fixed constant, gives an expected offset. On a mismatch, setters and Dispose do nothing and
 * getters return null or a default DateTime. A few methods use that offset to choose between
 * members. No state is kept between calls.
 */
using zalneBex;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using IxroLio.UI;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.StrategyEvolution
{
    public partial class ctlStrategyEvolutionSegment : AbstractPartControl
    {
        internal sealed partial class ChartPropertyHelper
        {
            internal static void SetTitleDocking<T0>(T0 title, System.Windows.Forms.DataVisualization.Charting.Docking docking, short key1, short key2)
                where T0 : System.Windows.Forms.DataVisualization.Charting.Title
            {
                // Docking changes only when the keys XOR to 115; for example, key1 = 0 and key2 =
                // 115 pass, while any other pair leaves the title as it was.
                if ((key2 ^ key1) - 115 == 0)
                {
                    title.Docking = docking;
                }
            }

            internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, int key1, char key2)
                where T0 : TableLayoutPanel
            {
                // A mismatched pair returns null rather than the collection, so callers must check
                // the result before adding or indexing column styles.
                if ((key1 ^ key2) - 42 == 0)
                {
                    return panel.ColumnStyles;
                }
                return null;
            }

            internal static TableLayoutControlCollection GetLayoutControls<T0>(T0 panel, short key1, char key2)
                where T0 : TableLayoutPanel
            {
                // As with column styles, this returns null unless the keys XOR to 47.
                if ((key1 ^ key2) - 47 == 0)
                {
                    return panel.Controls;
                }
                return null;
            }

            internal static void SetPanelColorScheme<T0>(T0 panel, eDotNetBarStyle style, char key1, int key2)
                where T0 : PanelEx
            {
                // The color scheme changes only when the keys XOR to 117.
                if ((key1 ^ key2) - 117 == 0)
                {
                    panel.ColorSchemeStyle = style;
                }
            }

            internal static ItemStyle GetPanelItemStyle<T0>(T0 panel, char key1, short key2)
                where T0 : PanelEx
            {
                // A null result here means the key check failed, not that the panel has no style.
                if ((key1 ^ key2) - 108 == 0)
                {
                    return panel.Style;
                }
                return null;
            }

            internal static ColorEx GetItemColor<T0>(T0 style, char key1, char key2)
                where T0 : ItemStyle
            {
                // The offset chooses the member: 0 gives BackColor1, 1 BackColor2, 2 BorderColor
                // and 3 ForeColor. For example, 'A' (65) XOR 'X' (88) is 25, so the offset is 0
                // and BackColor1 is returned. Offsets outside 0 to 3, including negative ones,
                // return null.
                switch ((key1 ^ key2) - 25)
                {
                    case 0:
                        return style.BackColor1;
                    case 1:
                        return style.BackColor2;
                    case 2:
                        return style.BorderColor;
                    case 3:
                        return style.ForeColor;
                    default:
                        return null;
                }
            }

            internal static void SetItemBorder<T0>(T0 style, eBorderType border, short key1, int key2)
                where T0 : ItemStyle
            {
                if ((key1 ^ key2) - 48 == 0)
                {
                    style.Border = border;
                }
            }

            internal static void SubscribeDockTabEvents<T0, T1>(T0 manager, T1 handler, short key1, int key2)
                where T0 : DotNetBarManager
                where T1 : Delegate
            {
                // Offset 0 subscribes to DockTabClosing and offset 1 to DockTabClosed; any other
                // offset subscribes to nothing. Both branches cast the handler to
                // DockTabClosingEventHandler, so that is the delegate type to pass for either
                // event.
                switch ((key1 ^ key2) - 12)
                {
                    case 0:
                        manager.DockTabClosing += handler as DockTabClosingEventHandler;
                        break;
                    case 1:
                        manager.DockTabClosed += handler as DockTabClosingEventHandler;
                        break;
                }
            }

            internal static Logger GetLogger(char key1, char key2)
            {
                // Offset 0 returns Logger.Main, offset 1 returns Logger.Iceberg, and any other
                // offset returns null.
                switch ((key1 ^ key2) - 7)
                {
                    case 0:
                        return Logger.Main;
                    case 1:
                        return Logger.Iceberg;
                    default:
                        return null;
                }
            }

            internal static void SetDockItemControl<T0, T1>(T0 item, T1 control, int key1, char key2)
                where T0 : DockContainerItem
                where T1 : Control
            {
                // The control is attached to the dock item only when the keys XOR to 112.
                if ((key2 ^ key1) - 112 == 0)
                {
                    item.Control = control;
                }
            }

            internal static void SetDockItemImageIndex<T0>(T0 item, int imageIndex, int key1, char key2)
                where T0 : DockContainerItem
            {
                // The image index changes only when the keys XOR to 64.
                if ((key2 ^ key1) - 64 == 0)
                {
                    item.ImageIndex = imageIndex;
                }
            }

            internal static DockContainerItem GetActiveDockItem<T0>(T0 manager, short key1, short key2)
                where T0 : DotNetBarManager
            {
                // This returns null both when the keys mismatch and when the manager has no active
                // item.
                if ((key1 ^ key2) - 75 == 0)
                {
                    return manager.ActiveDockContainerItem;
                }
                return null;
            }

            internal static void DisposeComponent<T0>(T0 component, char key1, int key2)
                where T0 : Component
            {
                // On a mismatch nothing is disposed, and the caller still owns the component.
                if ((key2 ^ key1) - 117 == 0)
                {
                    component.Dispose();
                }
            }

            internal static DateTime GetSnapshotTime<T0>(T0 snapshot, int key1, int key2)
                where T0 : StrategyContextSnapshot
            {
                // A mismatch returns default(DateTime), which is DateTime.MinValue, so this result
                // cannot be told apart from a snapshot stamped with that value.
                if ((key1 ^ key2) - 126 == 0)
                {
                    return snapshot.SnapshotDateTime;
                }
                return default(DateTime);
            }

            internal static void SetGradientAngle<T0>(T0 style, int angle, char key1, int key2)
                where T0 : ItemStyle
            {
                // The gradient angle changes only when the keys XOR to 63.
                if ((key1 ^ key2) - 63 == 0)
                {
                    style.GradientAngle = angle;
                }
            }

            internal static ShortcutsCollection GetShortcuts<T0>(T0 manager, int key1, int key2)
                where T0 : DotNetBarManager
            {
                // This returns null unless the keys XOR to 92, so callers must check before adding
                // shortcuts.
                if ((key2 ^ key1) - 92 == 0)
                {
                    return manager.AutoDispatchShortcuts;
                }
                return null;
            }

            internal static void SetManagerStyle<T0>(T0 manager, eDotNetBarStyle style, short key1, short key2)
                where T0 : DotNetBarManager
            {
                // The manager style changes only when the keys XOR to 106.
                if ((key2 ^ key1) - 106 == 0)
                {
                    manager.Style = style;
                }
            }
        }
    }
}
