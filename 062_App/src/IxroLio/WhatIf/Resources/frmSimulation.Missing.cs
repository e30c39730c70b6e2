// The texts the forward test panel (ForwardTestUi.ControlHelpers) shows through this
// resource class, which is not in the source; its string table is not in the source either, so they are "".
namespace IxroLio.WhatIf.Resources
{
    internal static partial class frmSimulation
    {
        internal static string GetText3() => "";
        internal static string GetText4() => "";
        internal static string GetText5() => "";
    }
}
