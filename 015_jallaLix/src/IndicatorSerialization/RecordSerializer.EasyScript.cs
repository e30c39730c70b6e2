// A wrapper of RecordSerializer moved here from RecordSerializer.cs unchanged: it hooks the EasyScript
// engine's debug event (041, not building yet), so it stays out of the build until 041 builds.
using System.Security;

namespace IndicatorSerialization
{
    internal static partial class RecordSerializer
    {
        [SecuritySafeCritical]
        internal static void ToggleDebugHandler<T0>(T0 callback, char keyA, char keyB)
            where T0 : class
        {
            // The cast runs before the keys are checked, so a callback of the wrong type throws
            // even when nothing is attached or detached.
            var handler = (PrinoTec.EasyScript.Script.OnDebugMultipleLinesDelegate)(object)callback;

            // Offset 0 attaches the handler to the static event and 1 detaches it; every attach
            // needs a later detach, or the handler stays referenced.
            switch ((keyB ^ keyA) - 13)
            {
                case 0:
                    PrinoTec.EasyScript.Script.OnDebugMultipleLines += handler;
                    break;
                case 1:
                    PrinoTec.EasyScript.Script.OnDebugMultipleLines -= handler;
                    break;
            }
        }
    }
}
