using System;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The proxy SecurityImporterBase calls.
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        // The date moved by the given number of days; the keys are obfuscation.
        internal static DateTime ShiftDays(ref DateTime date, double days, char key1, int key2)
        {
            return date.AddDays(days);
        }
    }
}
