namespace IxroLio.Tools
{
    using System;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;

    public partial class ctlMontecarlo : UserControl
    {
        internal static string GetCachedString(int id, byte salt, int seed)
        {
            int offset = seed ^ 300327798 ^ id;
            char[] data = (char[])SyncRoot;
            int index = data[offset + 2] ^ data[offset];
            string[] cache = (string[])DefaultValues;
            string cached = cache[index];
            if (cached != null)
                return cached;

            char[] key = (char[])SampleValues;
            char mask = data[offset];
            int header = data[offset + 1] ^ mask;
            offset += 3;
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0)
                length = length << 15 | data[offset++] ^ mask;

            StringBuilder builder = new StringBuilder();
            for (int position = 1; position <= length; position++)
                builder.Append((char)(mask ^ data[offset + length - position] ^ key[(position + offset + 17) % key.Length]));

            string result = builder.ToString();
            cache[index] = result;
            return result;
        }

        [SecuritySafeCritical]
        internal static int AddRowStyle<T0, T1>(T0 collection, T1 style, int check1, char check2)
            where T0 : TableLayoutRowStyleCollection
            where T1 : System.Windows.Forms.RowStyle
        {
            return collection.Add(style);
        }

        [SecuritySafeCritical]
        internal static DateTime ConvertFromBinaryTime(long value, short check1, short check2)
        {
            return DateTime.FromBinary(value);
        }

        [SecuritySafeCritical]
        internal static void SetSelectionGranularity<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity granularity, char check1, short check2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.SelectionGranularity = granularity;
        }

        [SecuritySafeCritical]
        internal static bool IsEarlierThan(DateTime first, DateTime second, short check1, short check2)
        {
            return first < second;
        }

        [SecuritySafeCritical]
        internal static void SetRightBorder<T0>(T0 pattern, DevComponents.DotNetBar.SuperGrid.Style.LinePattern line, char check1, char check2)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
        {
            pattern.Right = line;
        }

        [SecuritySafeCritical]
        internal static void SetColumnAutoSizeMode<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, short check1, char check2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ColumnAutoSizeMode = mode;
        }

        [SecuritySafeCritical]
        internal static DialogResult ShowDialogResult<T0>(T0 form, short check1, short check2)
            where T0 : Form
        {
            return form.ShowDialog();
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.Style.StyleType GetCellStyleType<T0>(T0 args, short check1, int check2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs
        {
            return args.StyleType;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle GetEffectiveVisualStyle<T0>(T0 panel, int check1, int check2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.GetEffectiveStyle() as DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle;
        }

        [SecuritySafeCritical]
        internal static string FormatString<T0>(T0 format, object[] args, short check1, short check2)
            where T0 : class
        {
            return string.Format(format as string, args);
        }

        [SecuritySafeCritical]
        internal static DateTime ConvertFromUnixTime(ulong timestamp, char check1, int check2)
        {
            return calneVo.Extensions.GetDateTimeFromUnixTimestamp(timestamp);
        }

        [SecuritySafeCritical]
        internal static string GetResourceString<T0, T1>(T0 manager, T1 name, short check1, short check2)
            where T0 : ResourceManager
            where T1 : class
        {
            return manager.GetString(name as string);
        }

        [SecuritySafeCritical]
        internal static void SetNoRowsText<T0, T1>(T1 panel, T0 text, int check1, int check2)
            where T0 : class
            where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.NoRowsText = text as string;
        }

        [SecuritySafeCritical]
        internal static void SetDateFormat<T0>(T0 input, DevComponents.Editors.eDateTimePickerFormat format, int check1, char check2)
            where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            input.Format = format;
        }

        [SecuritySafeCritical]
        internal static void SetFirstDayOfWeek<T0>(T0 calendar, DayOfWeek day, short check1, char check2)
            where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
        {
            calendar.FirstDayOfWeek = day;
        }
    }
}
