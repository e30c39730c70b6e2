/*
 * Declares part of a sealed pricer type that adds three static read-only fields, each shared by
 * every instance of the class.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Timers;
using beeSettings;
using zalneBex;
using calneVo;
using beeNetwork;
using DataFeed;
using beeUI;
using galdaLio.Analysis;

namespace PortfolioCharts
{
    internal sealed partial class BloombergSecurityImporter : SecurityPricer
    {
        /// <summary>
        /// Being static, one reference is shared by all instances and threads.
        /// </summary>
        private static readonly object SyncRoot;
        private static readonly object Sentinel;
        /// <summary>
        /// Typed as System.Array, so it can refer to an array of any element type or rank.
        /// </summary>
        private static readonly System.Array EmptyItems;
    }
}
