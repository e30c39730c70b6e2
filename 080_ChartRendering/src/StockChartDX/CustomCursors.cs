// The chart's mouse cursors, shared by all chart controls; no file held the class. They load from the
// Cursors resource table; where that table is missing, the nearest system cursor stands in.
using System;
using System.IO;
using System.Windows.Forms;
using calneVo;

namespace StockChartDX
{
    internal static class CustomCursors
    {
        internal static Cursor IDC_CLOSED_HAND { get; private set; }
        internal static Cursor IDC_CLOSED_HAND_ADD { get; private set; }
        internal static Cursor IDC_CLOSED_HAND_NEW { get; private set; }
        internal static Cursor IDC_OPEN_HAND { get; private set; }
        internal static Cursor IDC_PENCIL { get; private set; }
        internal static Cursor IDC_ROWSPLIT { get; private set; }
        internal static Cursor IDC_SPLIT { get; private set; }
        internal static Cursor IDC_SYMBOL { get; private set; }
        internal static Cursor IDC_SYMBOL_BUY { get; private set; }
        internal static Cursor IDC_SYMBOL_EXIT { get; private set; }
        internal static Cursor IDC_SYMBOL_SELL { get; private set; }
        internal static Cursor IDC_ZOOMIN { get; private set; }

        internal static void Initialize()
        {
            IDC_CLOSED_HAND = Load(Resources.Cursors.GetCursorBytes01, Cursors.SizeAll);
            IDC_CLOSED_HAND_ADD = Load(Resources.Cursors.GetCursorBytes02, Cursors.SizeAll);
            IDC_CLOSED_HAND_NEW = Load(Resources.Cursors.GetCursorBytes03, Cursors.SizeAll);
            IDC_OPEN_HAND = Load(Resources.Cursors.GetCursorBytes04, Cursors.Hand);
            IDC_PENCIL = Load(Resources.Cursors.GetCursorBytes05, Cursors.Cross);
            IDC_ROWSPLIT = Load(Resources.Cursors.GetCursorBytes06, Cursors.HSplit);
            IDC_SPLIT = Load(Resources.Cursors.GetCursorBytes07, Cursors.VSplit);
            IDC_SYMBOL = Load(Resources.Cursors.GetCursorBytes08, Cursors.Arrow);
            IDC_SYMBOL_BUY = Load(Resources.Cursors.GetCursorBytes09, Cursors.Arrow);
            IDC_SYMBOL_EXIT = Load(Resources.Cursors.GetCursorBytes10, Cursors.Arrow);
            IDC_SYMBOL_SELL = Load(Resources.Cursors.GetCursorBytes11, Cursors.Arrow);
            IDC_ZOOMIN = Load(Resources.Cursors.GetCursorBytes12, Cursors.Cross);
        }

        internal static void Terminate()
        {
            foreach (var cursor in new[] { IDC_CLOSED_HAND, IDC_CLOSED_HAND_ADD, IDC_CLOSED_HAND_NEW, IDC_OPEN_HAND, IDC_PENCIL, IDC_ROWSPLIT, IDC_SPLIT, IDC_SYMBOL, IDC_SYMBOL_BUY, IDC_SYMBOL_EXIT, IDC_SYMBOL_SELL, IDC_ZOOMIN })
                if (cursor != null && cursor.Handle != Cursors.Default.Handle && !IsSystemCursor(cursor))
                    cursor.Dispose();
        }

        private static bool IsSystemCursor(Cursor cursor)
            => cursor == Cursors.SizeAll || cursor == Cursors.Hand || cursor == Cursors.Cross || cursor == Cursors.HSplit || cursor == Cursors.VSplit || cursor == Cursors.Arrow;

        private static Cursor Load(Func<byte[]> bytes, Cursor fallback)
        {
            try
            {
                var data = bytes();
                return data == null ? fallback : new Cursor(new MemoryStream(data));
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        internal static bool ReadFlag(ThreadSafeBool flag, int key, int salt) => flag != null && flag.Value;

        internal static bool ႷႨ(ThreadSafeBool flag, int key, int salt) => flag != null && flag.Value;

        internal static bool ReadValue<T>(T flag, int key, int salt) where T : ThreadSafeBool => flag != null && flag.Value;
    }
}
