// A wrapper of the ctlEditorExpert resource class moved here from ctlEditorExpert.cs unchanged: it takes
// the EasyScript Validator (041, not building yet), so it stays out of the build until 041 builds.
using System.Security;

namespace jallaLix.Resources.Editors {
    internal sealed partial class ctlEditorExpert {
        [SecuritySafeCritical]
        internal static bool CheckConditionScript<T0>(T0 validator, short keyA, short keyB) where T0 : PrinoTec.EasyScript.Validator {
            return (keyB ^ keyA) == 0 && validator.IsConditionScript;
        }
    }
}
