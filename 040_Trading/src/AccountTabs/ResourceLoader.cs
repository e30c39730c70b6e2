/*
 * Wraps single property reads and method calls on grid, panel, order, socket, task and reflection
 * objects in static generic methods that act only on their first argument; the other parameters
 * have no effect on the result. Loading the class hooks the AppDomain's ResourceResolve event to
 * EmbeddedResources.ResolveEmbeddedAssembly. OrderControls only holds control references for other
 * code to fill in.
 */
#region
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using beeUI;
#endregion
namespace AccountTabs
{
internal sealed class ResourceLoader
{
public AccountMode Config;
public bool IsReady;
/// <summary>
/// Set inside the lock before the handler is attached, so the subscription happens at most once per
/// AppDomain.
/// </summary>
private static bool resolverRegistered;
public string DefaultText = string.Empty;
public ResourceLoader()
{
}
[SecuritySafeCritical]
static ResourceLoader()
{
// Runs before the type is first used, so the resolver is in place early.
RegisterResourceResolver();
}
[SecuritySafeCritical]
internal static void RegisterResourceResolver()
{
// Fast path without locking; the flag is checked again under the lock because two threads can both
// pass this test.
if (resolverRegistered)
{
return;
}
lock (typeof(ResourceLoader))
{
if (!resolverRegistered)
{
resolverRegistered = true;
AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(EmbeddedResources.ResolveEmbeddedAssembly);
}
}
}
[SecuritySafeCritical]
internal static DevComponents.DotNetBar.ItemStyle GetTitleStyle<T0>(T0 b, int i, int t) where T0 : ExpandablePanel
{
return b.TitleStyle;
}
[SecuritySafeCritical]
internal static bool ReadFilteringEnabled<T0>(T0 b, int i, char t) where T0 : GridColumn
{
return b.IsFilteringEnabled;
}
[SecuritySafeCritical]
internal static void SelectAllRows<T0>(T0 b, int i, short t) where T0 : GridPanel
{
b.SelectAll();
}
[SecuritySafeCritical]
internal static bool IsControlKeyPressed<T0>(T0 b, char i, int t) where T0 : KeyEventArgs
{
return b.Control;
}
[SecuritySafeCritical]
internal static void SetDialogResult<T0>(T0 b, DialogResult i, short t, short v) where T0 : ButtonX
{
b.DialogResult = i;
}
[SecuritySafeCritical]
internal static GridContainer GetGridRowContainer<T0>(T0 b, int i, short t) where T0 : GridRowEventArgs
{
return b.GridRow;
}
[SecuritySafeCritical]
internal static bool IsLongOrder<T0>(T0 b, char i, int t) where T0 : OrderRequest
{
return b.IsLong;
}
[SecuritySafeCritical]
internal static void StartMarketOrderBrackets<T0>(T0 b, short i, char t) where T0 : RealMarketOrder
{
b.StartBrackets();
}
[SecuritySafeCritical]
internal static void DisposeSocket<T0>(T0 b, short i, char t) where T0 : Socket
{
b.Dispose();
}
/// <summary>
/// i becomes true only once the lock on b is held; when i is true the caller must release the lock
/// with Monitor.Exit.
/// </summary>
[SecuritySafeCritical]
internal static void LockObject<T0>(T0 b, ref bool i, char t, char v)
{
Monitor.Enter(b, ref i);
}
/// <summary>
/// The cast throws unless b is a string; i, t, v fill {0}, {1}, {2}, so "{0}-{1}" with 3 and 4
/// gives "3-4".
/// </summary>
[SecuritySafeCritical]
internal static string FormatText<T0, T1, T2, T3>(T0 b, T1 i, T3 t, T2 v, int @as, int by) where T0 : class
{
return string.Format((string)(object)b, i, t, v);
}
[SecuritySafeCritical]
internal static void FillDepthWithEmptyValues<T0>(T0 b, int i, char t, int v) where T0 : MarketDepth
{
b.FillWithEmptyValues(i);
}
[SecuritySafeCritical]
internal static DateTime GetCurrentTime(char b, char i)
{
return DateTime.Now;
}
/// <summary>
/// True if the task completes within i milliseconds, false on timeout; -1 waits without a limit.
/// </summary>
[SecuritySafeCritical]
internal static bool WaitForTask<T0>(T0 b, int i, int t, short v) where T0 : Task
{
return b.Wait(i);
}
[SecuritySafeCritical]
internal static void SetShowOnlyOptions<T0>(T0 b, bool i, int t, char v) where T0 : SymbolSelectionWindow
{
b.ShowOnlyOptions = i;
}
[SecuritySafeCritical]
internal static Assembly LoadExecutingAssembly(int b, short i)
{
return Assembly.GetExecutingAssembly();
}
[SecuritySafeCritical]
internal static Assembly GetRequestingAssembly<T0>(T0 b, char i, int t) where T0 : ResolveEventArgs
{
return b.RequestingAssembly;
}
/// <summary>
/// Loads an assembly from a raw image plus symbol bytes under the given security context source.
/// </summary>
[SecuritySafeCritical]
internal static Assembly LoadAssemblyFromBytes(byte[] b, byte[] i, SecurityContextSource t, int v, char @as)
{
return Assembly.Load(b, i, t);
}
[SecuritySafeCritical]
internal static bool DirectoryExists<T0>(T0 b, int i, char t) where T0 : class
{
return Directory.Exists((string)(object)b);
}
/// <summary>
/// Every field starts null until the code that builds the order view assigns it.
/// </summary>
internal sealed class OrderControls
{
internal Evdalor.Evdalor Session;
internal IContainer Components;
internal PanelEx Panel;
internal beeDoubleInput PriceInput;
internal ExpandablePanel DetailsPanel;
internal System.Windows.Forms.Label TitleLabel;
internal System.Windows.Forms.Label QuantityLabel;
internal System.Windows.Forms.Label StatusLabel;
internal ComboBoxEx SideComboBox;
internal beeDoubleInput LimitInput;
internal beeDoubleInput StopInput;
internal beeDoubleInput TrailInput;
internal System.Windows.Forms.Label ExpiryLabel;
internal ComboBoxEx TypeComboBox;
internal OrderControls()
{
}
}
}
}
