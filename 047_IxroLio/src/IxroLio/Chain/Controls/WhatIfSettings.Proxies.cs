using System.ComponentModel;
using System.IO;

namespace IxroLio.Chain.Controls
{
    public partial class WhatIfSettings
    {
        // Other decoders of the same missing table: no text.
        internal static string Ⴍ(long table, int key, int length)
        {
            return "";
        }

        internal static string DecodeText(long table, int key, int length)
        {
            return "";
        }

        // The user's licence decides; nothing here grants a permission.
        internal static bool HasPermission(calneVo.UserPermissions permission, int key = 0, int salt = 0)
        {
            return calneVo.UserInfo.HasPermission(permission);
        }

        internal static LicenseUsageMode GetLicenseUsageMode(char salt, char key)
        {
            return LicenseManager.UsageMode;
        }

        internal static bool FileExists<T0>(string path, int key, int salt)
        {
            return File.Exists(path);
        }
    
        internal static void AddOptionSetZeroHandler(galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.StrategyContext.OnOptionSetZeroDelegate handler, int key, int salt)
        {
            context.OnOptionSetZero += handler;
        }

        internal static double GetBid<T0>(T0 security, int key, int salt) where T0 : galdaLio.Security
        {
            return security.Bid;
        }

        internal static void SetCalculationEnabled<T0>(T0 calc, bool enabled, int key, int salt) where T0 : elbeRen.OptionCalc
        {
            calc.CalcEnabled = enabled;
        }

        // key ^ salt picks the member, named by the chain column it fills (ctlChain): 66 the daily
        // volume, 67 the unrealized result, 68 vega.
        internal static double GetSecurityDouble<T0>(T0 security, int key, int salt) where T0 : galdaLio.Security
        {
            switch (key ^ salt)
            {
                case 66: return security.DailyVolume;
                case 67: return security.UnRealized;
                case 68: return security.Vega;
            }
            return double.NaN;
        }
}
}
