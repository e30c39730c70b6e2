namespace IxroLio.Portfolio.Import
{
    // The two-argument format proxy ChartSettingsHelper.SecurityCreation builds a
    // warrant's symbol name with (the strike and the expiry in a decoded format), which no file holds (as
    // ctlCashFlowByExpiryHistogram.FormatString, whose key types differ from these calls').
    public static partial class GallalorImport
    {
        internal static string FormatString<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, int key1, char key2) where T0 : class where T1 : class where T2 : class
        {
            return string.Format(format as string, arg0, arg1);
        }
    }

    // The dialog result its OK (None when the name is refused) and Cancel set, which no
    // file holds.
    public static partial class GallalorImport
    {
        internal static void SetDialogResult<T0>(T0 form, System.Windows.Forms.DialogResult result, char key1, int key2) where T0 : System.Windows.Forms.Form
        {
            form.DialogResult = result;
        }
    }
}
