namespace App.ForwardCurves
{
    using System;
    using System.Windows.Forms;

    internal sealed partial class ControlHelpers : UserControl
    {
        [System.Security.SecuritySafeCritical]
        internal static void SetBorderWidth<T0>(T0 target, int width, int unused1, int unused2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            target.BorderWidth = width;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ReadInt32Value<T0>(T0 reader, int unused1, char unused2) where T0 : System.IO.BinaryReader
        {
            return reader.ReadInt32();
        }

        [System.Security.SecuritySafeCritical]
        internal static double TimeSpanToDouble(ref System.TimeSpan span, int unused1, short unused2)
        {
            return span.TotalSeconds;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetBarSerieCount<T0>(T0 serie, int unused1, int unused2) where T0 : DataFeed.BarSerieInterface
        {
            return serie.Count;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSecuritySymbolSelection<T0>(T0 security, char unused1, char unused2) where T0 : galdaLio.Security
        {
            object symbol = security.Symbol;

            return (DataFeed.SymbolSelection)symbol;
        }

        [System.Security.SecuritySafeCritical]
        internal static PrinoTec.EasyScript.TaSdkField GetTaSdkField<T0>(T0 script, PrinoTec.EasyScript.Script.PredefinedRecorsetFields field, short unused1, short unused2) where T0 : PrinoTec.EasyScript.Script
        {
            object result = script.GetPredefinedField(field);

            return (PrinoTec.EasyScript.TaSdkField)result;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ReadInt32FromBytes(byte[] bytes, int startIndex, int unused1, char unused2)
        {
            return System.BitConverter.ToInt32(bytes, startIndex);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetDateTimePart(ref System.DateTime date, char unused1, char unused2)
        {
            return date.Year;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetDayOfMonth(ref System.DateTime date, char unused1, short unused2)
        {
            return date.Day;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ParseIntFromObject<T0>(T0 value, short unused1, char unused2) where T0 : class
        {
            return int.Parse((string)(object)value);
        }

        [System.Security.SecuritySafeCritical]
        internal static long GetTicks(ref System.DateTime date, int unused1, char unused2)
        {
            return date.Ticks;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetBackgroundColor<T0>(T0 background, char unused1, int unused2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            return background.Color1;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 args, int unused1, int unused2) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
        {
            return args.GridCell;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCalendarTitleForeColor<T0>(T0 picker, System.Drawing.Color color, int unused1, short unused2) where T0 : System.Windows.Forms.DateTimePicker
        {
            picker.CalendarTitleForeColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridFooter GetGridFooter<T0>(T0 panel, short unused1, short unused2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.Footer;
        }

        [System.Security.SecuritySafeCritical]
        internal static void WaitForTask<T0>(T0 task, char unused1, short unused2) where T0 : System.Threading.Tasks.Task
        {
            task.Wait();
        }

        [System.Security.SecuritySafeCritical]
        internal static void DeleteFile<T0>(T0 path, short unused1, char unused2) where T0 : class
        {
            System.IO.File.Delete((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetHasCrosshair<T0>(T0 payoff, bool hasCrosshair, short unused1, char unused2) where T0 : IxroLio.Payoff.Controls.ctlSimplePayoff
        {
            payoff.HasCrosshair = hasCrosshair;
        }

    }
}
