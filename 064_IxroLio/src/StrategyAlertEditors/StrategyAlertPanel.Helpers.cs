/*
 * Static helpers for the alert panel, each of which passes its arguments straight to one
 * framework, grid or workflow call and returns that call's result. The calls cover colour
 * building, enum listing, window-message access, security lookup, workflow queries, resource
 * strings, assembly loading, file checks, formatting, event removal and control sizing. Only
 * RefreshControl branches, choosing among repaint calls from its last two arguments.
 */
using System;
using System.Security;
using System.Windows.Forms;

namespace StrategyAlertEditors
{
    internal sealed partial class StrategyAlertPanel : UserControl
    {
        [SecuritySafeCritical]
        internal static System.Drawing.Color MakeColor(int red, int green, int blue, short key, short check
            )
        {
            // Color.FromArgb with three components gives an opaque colour (alpha 255) and throws
            // ArgumentException if any value lies outside 0 to 255.
            return System.Drawing.Color.FromArgb(red, green, blue);
        }

        [SecuritySafeCritical]
        internal static Array GetEnumValues<TType>(TType enumType, char key, char check)
            where TType : System.Type
        {
            // Enum.GetValues throws ArgumentException when the type is not an enum, so callers
            // must pass an enum type.
            return System.Enum.GetValues(enumType);
        }

        [SecuritySafeCritical]
        internal static IntPtr GetMessageWParam(ref Message message, short key, short check)
        {
            // Message is a struct, so passing it by ref reads WParam from the caller's instance
            // instead of a copy.
            return message.WParam;
        }

        [SecuritySafeCritical]
        internal static galdaLio.Security FindSecurityInContext<TContext>(TContext context, Guid securityId, int key, int check
            )
            where TContext : galdaLio.Strategies.StrategyContext
        {
            return context.FindSecurity(securityId);
        }

        [SecuritySafeCritical]
        internal static IxroLio.Workflow.WorkflowManager GetItemManager<TItem>(TItem item, int key, char check)
            where TItem : IxroLio.Workflow.WorkflowItem
        {
            return item.Manager;
        }

        [SecuritySafeCritical]
        internal static bool EvaluateCondition<TCondition>(TCondition condition, int key, short check)
            where TCondition : IxroLio.Workflow.WorkflowCondition
        {
            return condition.EvaluateSingle();
        }

        [SecuritySafeCritical]
        internal static void RefreshControl<TControl>(TControl control, int key, int selector)
            where TControl : System.Windows.Forms.Control
        {
            // The XOR of key and selector, less 109, picks the action; for key 100 and selector 9,
            // 100 ^ 9 = 109 gives case 0 (Refresh, which invalidates and repaints at once), while
            // 110 and 112 give Update, 111 gives Invalidate, and any other result leaves the
            // control untouched.
            switch ((key ^ selector) - 109)
            {
                case 0:
                    control.Refresh();
                    break;
                case 1:
                    control.Update();
                    break;
                case 2:
                    control.Invalidate();
                    break;
                case 3:
                    control.Update();
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetFilterImageVisibility<TRow>(TRow row, DevComponents.DotNetBar.SuperGrid.ImageVisibility visibility, char key,
            short check)
            where TRow : DevComponents.DotNetBar.SuperGrid.GridGroupByRow
        {
            row.FilterImageVisibility = visibility;
        }

        [SecuritySafeCritical]
        internal static void DisposeComponent<TComponent>(TComponent component, int key, short check)
            where TComponent : System.ComponentModel.Component
        {
            component.Dispose();
        }

        [SecuritySafeCritical]
        internal static string GetLocalizedString<TManager, TCulture, TName>(TManager resourceManager, TName name, TCulture culture, char key, int check
            )
            where TManager : System.Resources.ResourceManager
            where TCulture : System.Globalization.CultureInfo
            where TName : class
        {
            // A name that is not a string becomes null through the as cast, and
            // ResourceManager.GetString then throws ArgumentNullException; a null culture makes
            // the lookup use the current UI culture.
            return resourceManager.GetString(name as string, culture);
        }

        [SecuritySafeCritical]
        internal static bool AreSameAssembly<TFirst, TSecond>(TFirst first, TSecond second,
            short key, char check)
            where TFirst : System.Reflection.Assembly
            where TSecond : System.Reflection.Assembly
        {
            return first != second;
        }

        [SecuritySafeCritical]
        internal static System.Reflection.Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, System.Security.SecurityContextSource securityContextSource, char key, int check
            )
        {
            // Loads an assembly image from raw bytes; rawSymbolStore carries optional debug
            // symbols, and securityContextSource decides whether the loaded code takes the current
            // security context or the context of the assembly that makes the call.
            return System.Reflection.Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
        }

        [SecuritySafeCritical]
        internal static bool FileExists<TPath>(TPath path, short key, int check)
            where TPath : class
        {
            // A non-string path becomes null here, and File.Exists returns false for null rather
            // than throwing.
            string text = path as string;
            return System.IO.File.Exists(text);
        }

        [SecuritySafeCritical]
        internal static string GetSound<TExecutor>(TExecutor executor, char key, short check
            ) where TExecutor : IxroLio.Workflow.Executors.ExecWorkflowTextAndSound
        {
            return executor.Sound;
        }

        [SecuritySafeCritical]
        internal static string FormatString<TFormat, TArgument>(
            TFormat format, TArgument argument, int key, short check
            )
            where TFormat : class
        {
            // The double cast throws InvalidCastException when format is not a string, and
            // string.Format throws ArgumentNullException when it is null.
            return string.Format((string)(object)format, argument);
        }

        [SecuritySafeCritical]
        internal static void RemoveElementAddedHandler<THandler, TDesigner>(TDesigner designer, THandler handler, char key, short check)
            where TDesigner : IxroLio.Workflow.Diagram.Designer
        {
            // The handler must be an ElementCreatedEventHandler at run time; otherwise the cast
            // throws InvalidCastException before anything is unsubscribed.
            designer.ElementCreated -= (IxroLio.Workflow.Diagram.Designer.ElementCreatedEventHandler)(object)handler;
        }

        [SecuritySafeCritical]
        internal static void SetControlWidth<TControl>(TControl control, int width, short key, int check)
            where TControl : System.Windows.Forms.Control
        {
            control.Width = width;
        }
    }
}
