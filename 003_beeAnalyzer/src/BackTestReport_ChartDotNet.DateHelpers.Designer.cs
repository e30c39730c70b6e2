using System;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet
    {
        internal sealed partial class ႣႷႨႤ
        {
            [System.Security.SecuritySafeCritical]
            internal static void SetButtonText<TButton, TText>(TButton button, TText text, char key1, short key2) where TButton : ButtonX where TText : class
            {
                button.Text = (string)(object)text;
            }

            [System.Security.SecuritySafeCritical]
            internal static string FormatText<TFormat, TArgument>(TFormat format, TArgument argument, int key1, short key2) where TFormat : class
            {
                return string.Format((string)(object)format, (object)argument);
            }

            [System.Security.SecuritySafeCritical]
            internal static long DateDifference(DateInterval interval, DateTime firstDate, DateTime secondDate, FirstDayOfWeek dayOfWeek, FirstWeekOfYear weekOfYear, char key1, int key2)
            {
                return DateAndTime.DateDiff(interval, firstDate, secondDate, dayOfWeek, weekOfYear);
            }
        }
    }
}
