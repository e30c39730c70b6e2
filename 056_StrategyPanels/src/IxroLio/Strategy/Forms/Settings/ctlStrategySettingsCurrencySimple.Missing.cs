// CtlStrategySettingsCurrencySimple.ႤႠ, the last step of the
// session end time StrategySettingsPanel2.SettingsLoading puts in its end input: today, 17 hours added (PriceFilterDialog.AddHoursToDate),
// then 30 minutes, as the panel's comment gives the steps (17:30). ChangeCurrency: the simple chain step of
// StrategyPanel.ApplyCurrencySettings, which ctlStrategy.ChainResume calls to undo ChainSuspend (StrategyPanel.CollapseExpiries
// suspends the simple chain): CtlSimpleChain.ResumeChain, the counterpart of its SuspendChain. The trailing keys are
// obfuscation and are ignored.
using System;
using IxroLio.Chain.Controls;

namespace IxroLio.Strategy.Forms.Settings
{
    partial class ctlStrategySettingsCurrencySimple
    {
        internal static DateTime AddMinutes(ref DateTime date, double minutes, int key1, int key2)
        {
            return date.AddMinutes(minutes);
        }

        internal static void ChangeCurrency<T0>(T0 chain, int key1, int key2) where T0 : CtlSimpleChain
        {
            chain.ResumeChain();
        }
    }
}
