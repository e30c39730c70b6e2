// A wrapper of the Common resource class moved here from Common.Designer.cs unchanged: it takes an
// EasyScript field (041, not building yet), so it stays out of the build until 041 builds.
namespace jallaLix.Resources.Editors {
    internal sealed partial class Common {
        internal static string GetAlias<T0>(T0 field, short code1, int code2) where T0 : global::PrinoTec.EasyScript.TaSdkField {
            return field.Alias as string;
        }
    }
}
