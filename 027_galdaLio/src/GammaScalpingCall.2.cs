/*
 * Rebuilds a gamma scalping call from binary data and supplies an assembly-resolve handler.
 * Deserialize copies the incoming data into a memory stream and rewinds it. It then checks a
 * leading marker and reads, in fixed order, the series settings, the option reference, the level
 * grid, the series version and, for newer formats, a gamma value.
 */
using DataFeed;
using System;
using System.IO;
using System.Linq;

namespace galdaLio
{
    public partial class GammaScalpingCall : GammaScalpingSeries
    {
        [System.Security.SecuritySafeCritical]
        static GammaScalpingCall()
        {
            // Runs once before any member of this type is first used, so the hook is set before
            // Deserialize or ResolveAssembly runs.
            galdaLio.Resources.SecurityTooltip_it.HookResourceResolve();
        }

        internal static GammaScalpingCall Deserialize(BinaryReader reader, StrategyContext context)
        {
            int lc;
            int version;

            GammaScalpingSeries ss;
            object result;

            Guid s;
            int ll;

            // A null reader yields null instead of an exception.
            if (null == reader)
                return null;

            using (MemoryStream s01 = new MemoryStream())
            {
                DailyRealizedTrade.ReadFromStream<MemoryStream, BinaryReader>(reader, s01, 997, 'θ');
                // Filling the memory stream leaves its position past the data, so it is rewound
                // before being read.
                s01.Seek(0, SeekOrigin.Begin);

                using (BinaryReader r = new BinaryReader(s01 as Stream))
                {
                    // A wrong marker returns null without reading further.
                    if (r.ReadInt32() != 515047547)
                        return null;

                    version = r.ReadInt32();

                    ss = new GammaScalpingCall()
                    {
                        Series = r.ReadStreamable<OptionSeries>(() => { return null; }, context, null),
                        DaysToExpiry = r.ReadDouble(),
                        GammaPercent = r.ReadDouble(),
                        LevelsInterval = r.ReadDouble(),
                        ZeroLevel = r.ReadDouble(),
                        InitialAmount = r.ReadDouble()
                    };

                    s = new Guid(r.ReadBytes(16).ToArray());
                    if (Guid.Empty != s)
                        (ss as GammaScalpingCall).Option = context.FindSecurity(s) as Option;

                    lc = r.ReadInt32();
                    // A count of zero or less leaves Levels unassigned; lc = 3 reads three doubles
                    // in order.
                    if (lc > 0)
                    {
                        (ss as GammaScalpingCall).Levels = new double[lc];
                        for (ll = 0; ll < lc; ll++)
                        {
                            (ss as GammaScalpingCall).Levels[ll] = r.ReadDouble();
                        }
                    }

                    (ss as GammaScalpingCall).SeriesVersion = r.ReadInt32();
                    // Version 1 data has no gamma value, so it is read only from version 2 onward.
                    if (version > 1)
                        (ss as GammaScalpingCall).SetGammaValue(r.ReadDouble());

                    result = ss as GammaScalpingCall;
                }
            }

            return result as GammaScalpingCall;
        }

        internal static System.Reflection.Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            // Passes the request to ResolveEmbeddedAssembly with fixed arguments and returns its
            // result as an Assembly.
            return ResolveEmbeddedAssembly(args, "dccdaa35-727c-4e68-b02b-2fcb217e6b53", 159, typeof(OptionFiniteDiffEuropeanPut), null, 15, 21979) as System.Reflection.Assembly;
        }
    }
}
