/*
 * A chart layer whose only shown behavior is registering the profile resource resolver once,
 * before the type is first used.
 */
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using System;
using System.Collections.Generic;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    internal sealed class CandlesVolumeIndicator : ChartLayer
    {
        [System.Security.SecuritySafeCritical]
        static CandlesVolumeIndicator()
        {
            // The runtime runs this static constructor at most once, before the first instance or
            // static member, so registration precedes any use.
            TpoProfile.RegisterResourceResolver();
        }
    }
}
