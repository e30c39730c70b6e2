/*
 * Static generic helpers that each perform a single property assignment, method call or property
 * read on a WinForms, DotNetBar, logger or stream object, but only when two key arguments combine
 * to an expected value. Each method XORs its two keys, subtracts a fixed constant and acts only
 * when the result is zero; the switch forms instead choose between two actions on zero or one.
 * When the keys do not match, setters do nothing and getters return null or a fixed fallback. The
 * methods share no state, so they can be called in any order.
 */
namespace App.LegFilters;

using System;
using System.Drawing;
using System.IO;
#nullable enable

using System.Windows.Forms;

using IxroLio.Search.Engine;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

internal sealed partial class ControlStyler : UserControl
{
    internal static void ApplyItemBorder<T0>(T0 style, eBorderType border, int key1, char key2)
    where T0 : ItemStyle
    {
        // Acts only when key1 XOR key2 equals 49; for example, key1 48 and key2 1 give 49, so the
        // border is assigned.
        if ((key1 ^ key2) - 49 == 0)
        {
            style.Border = border;
        }
    }

    internal static void ApplyControlColors<T0>(T0 control, Color color, char key1, char key2)
    where T0 : Control
    {
        // A XOR result of 52 sets the foreground colour and 53 sets the background colour; any
        // other result leaves the control unchanged.
        switch ((key2 ^ key1) - 52)
        {
            case 0:
                control.ForeColor = color;
                break;
            case 1:
                control.BackColor = color;
                break;
        }
    }

    internal static void SetPanelColumnSpan<T0, T1>(T0 panel, T1 control, int span, char key1, int key2)
    where T0 : TableLayoutPanel
    where T1 : Control
    {
        if ((key2 ^ key1) - 11 == 0)
        {
            panel.SetColumnSpan(control, span);
        }
    }

    internal static AppDomain? GetCurrentAppDomain(char key1, char key2)
    {
        if ((key1 ^ key2) - 56 == 0)
        {
            return AppDomain.CurrentDomain;
        }
        return null;
    }

    internal static void LogErrorFormat<T0, T1, T2>(T0 logger, T1 format, T2 arg, char key1, short key2)
    where T0 : zalneBex.Logger
    where T1 : class
    {
        if ((key1 ^ key2) - 64 == 0)
        {
            // The format is cast back to string, so passing a non-string reference would throw
            // InvalidCastException here.
            logger.ErrorFormat((string)(object)format, arg);
        }
    }

    internal static double GetEffectiveQuantity<T0>(T0 leg, char key1, char key2)
    where T0 : SearchResultLeg
    {
        if ((key2 ^ key1) - 82 == 0)
        {
            return leg.EffectiveQuantity;
        }
        // With mismatched keys the caller gets this constant instead of the leg's quantity, so the
        // result is never null.
        return 1.0367674747362507;
    }

    internal static void ReadFromStream<T0, T1>(T0 reader, T1 stream, short key1, int key2)
    where T0 : BinaryReader
    where T1 : MemoryStream
    {
        if ((key2 ^ key1) - 20 == 0)
        {
            calneVo.LoadSave.Read(reader, stream);
        }
    }

    internal static void ApplyBottomBorder<T0>(T0 style, eStyleBorderType border, int key1, char key2)
    where T0 : ElementStyle
    {
        if ((key1 ^ key2) - 23 == 0)
        {
            style.BorderBottom = border;
        }
    }

    internal static void SetItemName<T0, T1>(T1 item, T0 name, char key1, short key2)
    where T0 : class
    where T1 : ToolStripItem
    {
        if ((key1 ^ key2) - 80 == 0)
        {
            // The same string cast applies here: a null name passes the cast, but any other
            // non-string type throws.
            item.Name = (string)(object)name;
        }
    }

    internal static void SetCheckedState<T0>(T0 checkBox, bool value, int key1, short key2)
    where T0 : CheckBoxX
    {
        if ((key1 ^ key2) - 94 == 0)
        {
            checkBox.Checked = value;
        }
    }

    internal static object? GetNodeTag<T0>(T0 node, short key1, short key2)
    where T0 : DevComponents.AdvTree.Node
    {
        // Both 68 and 69 return the tag, so two key combinations are accepted; every other
        // combination yields null.
        switch ((key2 ^ key1) - 68)
        {
            case 0:
            case 1:
                return node.Tag;
            default:
                return null;
        }
    }

    internal static Control? GetDockContainerControl<T0>(T0 item, short key1, short key2)
    where T0 : DockContainerItem
    {
        if ((key1 ^ key2) - 83 == 0)
        {
            return item.Control;
        }
        return null;
    }

    internal static void SetRibbonTabGroupHeight<T0>(T0 ribbon, int height, char key1, int key2)
    where T0 : RibbonControl
    {
        if ((key1 ^ key2) - 104 == 0)
        {
            ribbon.TabGroupHeight = height;
        }
    }

    internal static void SetDockSites<T0, T1>(T1 manager, T0 site, char key1, short key2)
    where T0 : DockSite
    where T1 : DotNetBarManager
    {
        // A result of 17 assigns the left dock site and 18 assigns the top one, so each call sets
        // at most one site.
        switch ((key2 ^ key1) - 17)
        {
            case 0:
                manager.LeftDockSite = site;
                break;
            case 1:
                manager.TopDockSite = site;
                break;
        }
    }

    internal static void SetInitialDirectory<T0, T1>(T1 dialog, T0 directory, char key1, char key2)
    where T0 : class
    where T1 : FileDialog
    {
        if ((key1 ^ key2) - 36 == 0)
        {
            // Uses the same string cast as SetItemName, so the directory argument must be a string
            // or null.
            dialog.InitialDirectory = (string)(object)directory;
        }
    }
}
