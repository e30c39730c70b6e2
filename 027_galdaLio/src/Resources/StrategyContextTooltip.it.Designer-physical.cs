/*
 * Gives typed access to a second Italian tooltip resource set, built lazily and cached the same
 * way, plus thin generic helpers that read a property, deserialize a surface, find a grid
 * element's owning control or log an error. Its static constructor goes through
 * SecurityTooltip_it.HookResourceResolve rather than subscribing itself, so both classes share one
 * flag and the resolver is attached at most once. ValueRange is a plain holder of four doubles.
 */
namespace galdaLio.Resources {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class StrategyContextTooltip_it {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StrategyContextTooltip_it() {
        }

        static StrategyContextTooltip_it() {
            // Calling into SecurityTooltip_it also runs that class's static constructor first,
            // which makes the same call; the shared flag turns the second call into a no-op.
            SecurityTooltip_it.HookResourceResolve();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager TooltipResourceManager {
            get {
                // Created on first read and kept for later calls; the name must match the embedded
                // resource or lookups throw MissingManifestResourceException.
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("galdaLio.Resources.StrategyContextTooltip.it", typeof(StrategyContextTooltip_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static elbeRen.ExoticType GetExoticType<T0>(T0 option, int reserved1, short reserved2) where T0 : elbeRen.OptionCalc {
            return option.ExoticType;
        }

        internal static DateTime GetExpiry<T0>(T0 selection, char reserved1, int reserved2) where T0 : DataFeed.OptionChainTradingClassExpirySelection {
            return selection.Expiry;
        }

        internal static beeTheoreticals.TheoreticalSurface ReadSurface<T0>(T0 reader, short reserved1, char reserved2) where T0 : System.IO.BinaryReader {
            // The object returned by the reader helper is cast, so any other type throws
            // InvalidCastException.
            return (beeTheoreticals.TheoreticalSurface)beeTheoreticals.SerializationSupport.ReadTheoreticalSurface(reader);
        }

        internal static DevComponents.DotNetBar.SuperGrid.SuperGridControl GetSuperGrid<T0>(T0 element, short reserved1, char reserved2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement {
            return element.SuperGrid;
        }

        internal static void LogError<T0, T1, T2>(T1 logger, T0 message, T2 exception, char reserved1, short reserved2) where T1 : zalneBex.Logger where T2 : Exception {
            // Message and exception are passed through unchanged to the logger's Error method.
            logger.Error(message, exception);
        }

        /// <summary>
        /// Fields start at 0.0, and nothing here sets them or keeps them consistent with each
        /// other.
        /// </summary>
        internal sealed class ValueRange {
            internal double Lower;
            internal double Upper;
            internal double Middle;
            internal double Spread;

            internal ValueRange() {
            }
        }
    }
}
