using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using beeUI;
using IxroLio.StrategyEvolution;

namespace App.Viewer
{
    // Not in the source: the viewer's proxy helpers that FrmViewer calls, written from those calls.
    internal static class ViewerHelpers
    {
        /// <summary>"XxY", the form the main program stores window positions in.</summary>
        internal static string FormatPoint(Point p)
        {
            return string.Format("{0}x{1}", p.X, p.Y);
        }

        internal static string FormatSize(Size sz)
        {
            return string.Format("{0}x{1}", sz.Width, sz.Height);
        }

        internal static void ShowErrorDialog<T0, T1, T2>(T1 title, T2 message, bool modal, T0 owner, int key1, char key2) where T0 : class, IWin32Window where T1 : class where T2 : class
        {
            beeDialogs.ShowTaskError(title as string, message as string, modal, owner);
        }

        internal static void ApplyPayoffDetails<T0>(T0 segment, bool show, int key1, char key2) where T0 : ctlStrategyEvolutionSegment
        {
            segment.ShowDetailsOnPayoff = show;
        }

        /// <summary>String decoder: the table it reads is not in the source, so it returns no text.</summary>
        internal static string LookupString(int id, Type key1, int key2, object key3)
        {
            return "";
        }

        internal static string GetLocalizedString<T0, T1, T2>(T1 manager, T2 name, T0 culture, char key1, int key2) where T0 : CultureInfo where T1 : ResourceManager where T2 : class
        {
            return manager.GetString(name as string, culture);
        }
    }
}
