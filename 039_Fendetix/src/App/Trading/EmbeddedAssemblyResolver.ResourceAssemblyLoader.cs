/*
 * Thin static wrappers that forward to framework, UI-library, RestSharp and DataFeed calls and
 * return their result, sometimes with a cast. The trailing short, int and char parameters are
 * never read by any method, so callers can pass any value. The methods share no state and need no
 * call order.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using RestSharp;

namespace App.Trading
{
  internal sealed partial class EmbeddedAssemblyResolver : DataFeed.SymbolSelection
  {
    internal sealed partial class ResourceAssemblyLoader : DataFeed.SymbolSelectionSerializer
    {
      [System.Security.SecuritySafeCritical]
      internal static System.Drawing.Color ParseColor(int key, char salt)
      {
        // Both arguments are ignored, so every call returns Black.
        return System.Drawing.Color.Black;
      }

      [System.Security.SecuritySafeCritical]
      internal static DevComponents.AdvTree.Cell GetCellAt<T>(T cells, int index, char salt, int key) where T : DevComponents.AdvTree.CellCollection
      {
        object cell = ((DevComponents.AdvTree.CellCollection)cells)[index];
        // The `as` cast returns null, rather than throwing, when the entry at that index is not a
        // Cell.
        return cell as DevComponents.AdvTree.Cell;
      }

      [System.Security.SecuritySafeCritical]
      internal static bool AreDatesDifferent(DateTime first, DateTime second, short salt, int key)
      {
        // DateTime inequality compares ticks only, so the same ticks marked Utc and Local count as
        // equal and this returns false.
        return first != second;
      }

      [System.Security.SecuritySafeCritical]
      internal static void ApplyLocalizedResources<T0, T1, T2>(T1 manager, T2 target, T0 name, short salt, char key) where T0 : class where T1 : ComponentResourceManager
      {
        // The cast throws InvalidCastException when T0 is not string; a null name passes through
        // as null.
        manager.ApplyResources(target, (string)(object)name);
      }

      [System.Security.SecuritySafeCritical]
      internal static DevComponents.DotNetBar.ColorEx GetBackColor<T>(T style, int key, short salt) where T : DevComponents.DotNetBar.ItemStyle
      {
        object color = ((DevComponents.DotNetBar.ItemStyle)style).BackColor1;
        return (DevComponents.DotNetBar.ColorEx)color;
      }

      [System.Security.SecuritySafeCritical]
      internal static bool IsPriceValid(double price, short salt, short key)
      {
        return calneVo.Extensions.IsValidPrice(price);
      }

      [System.Security.SecuritySafeCritical]
      internal static void WriteToStream<T>(T stream, byte[] buffer, int offset, int count, char salt, int key) where T : Stream
      {
        stream.Write(buffer, offset, count);
      }

      [System.Security.SecuritySafeCritical]
      internal static string ToLowerString<T>(T value, int key, int salt) where T : class
      {
        // A non-string value makes the cast throw, and a null value throws on ToLower. Lowering
        // follows the current culture's casing rules.
        ICloneable lower = ((string)(object)value).ToLower();
        return lower as string;
      }

      [System.Security.SecuritySafeCritical]
      internal static Guid CreateGuid(short key, short salt)
      {
        return Guid.NewGuid();
      }

      [System.Security.SecuritySafeCritical]
      internal static long IncrementCounter(ref long counter, int salt, short key)
      {
        // The increment is atomic, and the call returns the new value. At long.MaxValue it wraps
        // to long.MinValue instead of throwing.
        return Interlocked.Increment(ref counter);
      }

      [System.Security.SecuritySafeCritical]
      internal static void CloseForm<T>(T form, short salt, int key) where T : System.Windows.Forms.Form
      {
        ((System.Windows.Forms.Form)form).Close();
      }

      [System.Security.SecuritySafeCritical]
      internal static IRestRequest AddJsonBodyRequest<T, T0>(T request, T0 body, int key, char salt) where T : RestRequest
      {
        object result = ((RestRequest)request).AddJsonBody((object)body);
        // Null comes back if the result of AddJsonBody does not implement IRestRequest.
        return result as IRestRequest;
      }

      [System.Security.SecuritySafeCritical]
      internal static string BytesToHexString(byte[] bytes, short key, char salt)
      {
        // The result is uppercase hex pairs joined by hyphens, so { 0x0A, 0xFF } becomes "0A-FF".
        // An empty array gives an empty string.
        IComparable<string> hex = BitConverter.ToString(bytes);
        return hex as string;
      }

      [System.Security.SecuritySafeCritical]
      internal static double GetMinimumTick<T>(T selection, double value, char salt, short key) where T : DataFeed.SymbolSelection
      {
        return selection.GetMinTick(value);
      }

      [System.Security.SecuritySafeCritical]
      internal static DateTimeKind GetDateTimeKind(ref DateTime value, int salt, int key)
      {
        // Passing by ref avoids copying the struct and leaves the caller's value unchanged.
        return value.Kind;
      }

      [System.Security.SecuritySafeCritical]
      internal static DataFeed.OrderRequest GetOrderRequest<T>(T order, short key, char salt) where T : DataFeed.SingleRealMarketOrder
      {
        object request = ((DataFeed.SingleRealMarketOrder)order).Request;
        return (DataFeed.OrderRequest)request;
      }

      [System.Security.SecuritySafeCritical]
      internal static bool EditMarketOrder<T0, T1, T2>(T2 feed, T0 order, T1 newOrder, short salt, short key) where T0 : DataFeed.SingleRealMarketOrder where T1 : DataFeed.SingleRealMarketOrder where T2 : DataFeed.IDataFeed
      {
        // The feed, the existing order and the replacement are handed unchanged to the static
        // EditOrder, and its result is returned.
        return global::DataFeed.SingleRealMarketOrder.EditOrder((DataFeed.IDataFeed)feed, (DataFeed.SingleRealMarketOrder)order, (DataFeed.SingleRealMarketOrder)newOrder);
      }
    }
  }
}
