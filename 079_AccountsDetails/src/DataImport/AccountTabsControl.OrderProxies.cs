/*
 * Static helpers that each do one thing: read or assign a single property on a DataFeed,
 * XRemoting, DevComponents or reflection object, or forward to a framework call such as Math,
 * string.Format, Directory.Exists or WebClient.DownloadFile. They hold no state and do not call
 * one another, so callers may use them in any order. Each returns what the wrapped member returns,
 * and any exception it throws passes straight to the caller. Generic parameters constrained to a
 * base type accept any subtype without a cast at the call site.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;
using DataFeed;

namespace DataImport
{
    sealed partial class AccountTabsControl : AccountsDetailsControl
    {
        [SecuritySafeCritical]
        internal static double MinimumOfPair(double first, double second, char unusedA, short unusedB)
        {
            // Math.Min returns NaN if either argument is NaN; otherwise, for example, (2.5, 1.0)
            // gives 1.0.
            return Math.Min(first, second);
        }

        [SecuritySafeCritical]
        internal static double FrameVolume<T0>(T0 frame, int unusedA, short unusedB) where T0 : XRemoting.Series.Frame
        {
            return frame.Volume;
        }

        [SecuritySafeCritical]
        internal static DataFeed.SymbolSelection OrderSymbolSelection<T0>(T0 request, char unusedA, short unusedB) where T0 : DataFeed.OrderRequest
        {
            return request.SymbolSelection;
        }

        [SecuritySafeCritical]
        internal static void SetOrderPhase<T0>(T0 order, XRemoting.Data.PhaseType phase, int unusedA, char unusedB) where T0 : XRemoting.Data.Order
        {
            order.Phase = phase;
        }

        [SecuritySafeCritical]
        internal static XRemoting.Data.ErrorLevelType GetOrderErrorLevel<T0>(T0 order, int unusedA, char unusedB) where T0 : XRemoting.Data.Order
        {
            return order.ErrorLevel;
        }

        [SecuritySafeCritical]
        internal static string FormatAsString<T0>(T0 format, object[] args, char unusedA, char unusedB) where T0 : class
        {
            // The format is cast through object to string, so T0 must be a string at run time or
            // an InvalidCastException is thrown. A null format reaches string.Format and makes it
            // throw ArgumentNullException.
            return string.Format((string)(object)format, args);
        }

        [SecuritySafeCritical]
        internal static double GetFilledQuantity<T0>(T0 order, char unusedA, int unusedB) where T0 : DataFeed.RealMarketOrder
        {
            return order.FilledQuantity;
        }

        [SecuritySafeCritical]
        internal static void SetDepthOffers<T0>(T0 item, int offers, char unusedA, short unusedB) where T0 : DataFeed.MarketDepthItem
        {
            item.Offers = offers;
        }

        [SecuritySafeCritical]
        internal static void DownloadToFile<T0, T1, T2>(T1 client, T0 address, T2 fileName, char unusedA, char unusedB) where T0 : class where T1 : System.Net.WebClient where T2 : class
        {
            // Address and file name are cast to string the same way as the format above. The
            // download is synchronous, so this returns only after the file is written or the
            // client throws.
            client.DownloadFile((string)(object)address, (string)(object)fileName);
        }

        [SecuritySafeCritical]
        internal static bool DirectoryExists<T0>(T0 path, int unusedA, int unusedB) where T0 : class
        {
            // Directory.Exists returns false instead of throwing for a null, empty, invalid or
            // inaccessible path, and also for a path that names a file.
            return Directory.Exists((string)(object)path);
        }

        [SecuritySafeCritical]
        internal static Assembly GetRequestingAssembly<T0>(T0 args, int unusedA, char unusedB) where T0 : ResolveEventArgs
        {
            // RequestingAssembly can be null when the runtime cannot tell which assembly triggered
            // the resolve.
            return args.RequestingAssembly;
        }

        [SecuritySafeCritical]
        internal static int MaximumOfPair(int first, int second, short unusedA, char unusedB)
        {
            return Math.Max(first, second);
        }

        [SecuritySafeCritical]
        internal static double GetInputValue<T0>(T0 input, short unusedA, int unusedB) where T0 : DevComponents.Editors.DoubleInput
        {
            return input.Value;
        }

        [SecuritySafeCritical]
        internal static bool IsPanelExpanded<T0>(T0 panel, int unusedA, int unusedB) where T0 : DevComponents.DotNetBar.ExpandablePanel
        {
            return panel.Expanded;
        }

        [SecuritySafeCritical]
        internal static double RoundValue(double value, short unusedA, short unusedB)
        {
            // Math.Round without a rounding mode rounds halves to even: 2.5 becomes 2 and 3.5
            // becomes 4.
            return Math.Round(value);
        }

        [SecuritySafeCritical]
        internal static void SetInputAlignment<T0>(T0 control, DevComponents.Editors.eHorizontalAlignment alignment, int unusedA, short unusedB) where T0 : DevComponents.Editors.VisualControlBase
        {
            control.InputHorizontalAlignment = alignment;
        }

        [SecuritySafeCritical]
        internal static PropertyInfo[] GetPropertyInfos<T0>(T0 type, short unusedA, char unusedB) where T0 : Type
        {
            // GetProperties without binding flags returns only public properties, both instance
            // and static, in no guaranteed order.
            return type.GetProperties();
        }

        [SecuritySafeCritical]
        internal static void SetBorderLeft<T0>(T0 border, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, char unusedA, int unusedB) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
        {
            border.Left = pattern;
        }
    }
}
