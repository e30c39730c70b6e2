namespace App.OptionStrategyEditors
{
    // Not in the source: the string decoder the editors call (its table is not in the source either, so it
    // returns no text).
    internal static partial class UnderlyingEditor
    {
        internal static string LookupText(object key1, int id, int key2, object key3)
        {
            return "";
        }

        internal static object GetElementValue(galdaLio.Strategies.SnapshotPropertyElement element, char key1, int key2)
        {
            return element.ElementValue;
        }

        internal static bool GetCheckedState<T0>(T0 checkBox, int key1, char key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            return checkBox.Checked;
        }

        // Key-switched setter: key1 XOR key2 picks the property. 54 is the option editor's first input,
        // loaded from the bid (Resources.CtlFuturesTermStructure.GetPriceValue, 63), so it writes the bid back.
        // 55, a future's interest rate (UnderlyingSettingsPanel), is not written: 027 has no such member.
        internal static void ApplySecurityRates<T0>(T0 security, double value, int key1, char key2) where T0 : galdaLio.Security
        {
            switch (key1 ^ key2)
            {
                case 54:
                    security.Bid = value;
                    break;
            }
        }
    }
}
