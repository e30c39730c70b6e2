/*
 * Gives typed access to an Italian tooltip resource set and adds small generic helpers that each
 * forward one call to another type. The ResourceManager is built lazily on the first read of
 * TooltipResourceManager and cached in a static field, while Culture is only stored. The static
 * constructor attaches a resolver to the current AppDomain's ResourceResolve event through
 * HookResourceResolve, whose flag keeps that subscription to one even when other classes call it
 * too.
 */
namespace galdaLio.Resources {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class SecurityTooltip_it {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        private static bool resourceResolveHooked;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SecurityTooltip_it() {
        }

        /// <summary>
        /// Runs once, before any static member of the type is first used, so the resolver is
        /// attached before resources can be requested through this class.
        /// </summary>
        static SecurityTooltip_it() {
            HookResourceResolve();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager TooltipResourceManager {
            get {
                // Built on first read and reused afterwards; the base name must match the embedded
                // resource's manifest name or lookups throw MissingManifestResourceException.
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("galdaLio.Resources.SecurityTooltip.it", typeof(SecurityTooltip_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                // Null until a caller sets it.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static void HookResourceResolve() {
            // Fast path that skips the lock once the handler is attached.
            if (resourceResolveHooked) {
                return;
            }
            lock (typeof(SecurityTooltip_it)) {
                // Checked again under the lock so two threads that both passed the first test
                // subscribe only once.
                if (!resourceResolveHooked) {
                    resourceResolveHooked = true;
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(galdaLio.Strategies.GammaScalpingCall.ResolveResource);
                }
            }
        }

        internal static void WriteValue<T0>(T0 writer, int value, char reserved1, int reserved2) where T0 : System.IO.BinaryWriter {
            // Uses the Write(int) overload, which writes four little-endian bytes.
            writer.Write(value);
        }

        internal static double RoundToTick(double value, double tick, short reserved1, short reserved2) {
            return calneVo.Extensions.RoundTick(value, tick);
        }

        internal static void SetAnalysisDate<T0>(T0 option, DateTime analysisDate, char reserved1, int reserved2) where T0 : elbeRen.OptionCalc {
            option.AnalysisDate = analysisDate;
        }

        internal static long GetStreamLength<T0>(T0 stream, int reserved1, int reserved2) where T0 : System.IO.Stream {
            // Streams that cannot seek throw NotSupportedException here.
            return stream.Length;
        }

        internal static System.IO.DirectoryInfo EnsureDirectory<T0>(T0 path, int reserved1, char reserved2) where T0 : class {
            // The argument is cast to string through object, so any other reference type throws
            // InvalidCastException; an existing directory is returned without error.
            return System.IO.Directory.CreateDirectory((string)(object)path);
        }

        internal static DataFeed.BarInterface GetBarItem<T0>(T0 series, int index, short reserved1, short reserved2) where T0 : DataFeed.BarSerieInterface {
            // The item from GetItem is cast, so an element of another type throws
            // InvalidCastException.
            return (DataFeed.BarInterface)series.GetItem(index);
        }

        internal static void SetQuantity<T0>(T0 dividend, double quantity, short reserved1, char reserved2) where T0 : renlaVel.RealizedDividend {
            dividend.Quantity = quantity;
        }

        internal static void ResetHighlight<T0>(T0 cell, char reserved1, int reserved2) where T0 : beeUI.PriceGridCell {
            cell.TestResetHighligh();
        }
    }
}
