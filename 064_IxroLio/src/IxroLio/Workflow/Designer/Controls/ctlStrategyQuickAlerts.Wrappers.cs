/*
 * Static helpers that each read or set one property, or make one library call, on grid, editor,
 * workflow, security or filter objects, plus a static constructor that hooks an assembly
 * resource-resolve handler once per app domain. The generic parameters accept any subtype of the
 * constrained type. The path, file and process helpers cast class-constrained arguments to string,
 * so any non-string argument throws InvalidCastException.
 */
using System;
using System.Diagnostics;
using System.IO;
using galdaLio;
using galdaLio.Strategies;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using IxroLio.Workflow.Diagram;

namespace IxroLio.Workflow.Designer.Controls
{
	public partial class ctlStrategyQuickAlerts : IxroLio.UI.AbstractPartControl
	{
		[System.Security.SecuritySafeCritical]
		static ctlStrategyQuickAlerts()
		{
			// Runs before the class is first used, so the resolve handler is in place before
			// anything in the class asks for resources.
			RegisterResourceResolver();
		}

		[System.Security.SecuritySafeCritical]
		internal static void RegisterResourceResolver()
		{
			// Lock-free fast exit once the handler is registered; the check is repeated inside the
			// lock so two racing threads cannot both subscribe and make the handler run twice per
			// resolve.
			if (alertsLoaded)
			{
				return;
			}
			lock (typeof(ctlStrategyQuickAlerts))
			{
				if (!alertsLoaded)
				{
					// The flag is set before subscribing, so if the subscription throws, later
					// calls return early and never retry.
					alertsLoaded = true;
					AppDomain.CurrentDomain.ResourceResolve += IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.ResolveAssembly;
				}
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyGridFlags<T0>(T0 container, bool value, int key1, int key2) where T0 : GridContainer
		{
			// One value drives all three settings: true makes the container read-only and also
			// shows check boxes and tree buttons.
			container.ReadOnly = value;
			container.ShowCheckBox = value;
			container.ShowTreeButton = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static GridItemsCollection GetGridRows<T0>(T0 container, int key1, char key2) where T0 : GridContainer
		{
			return container.Rows;
		}

		[System.Security.SecuritySafeCritical]
		internal static WorkflowOperator GetConditionOperator<T0>(T0 condition, short key1, short key2) where T0 : WorkflowCondition
		{
			return condition.Operator;
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetElementTag<T0>(T0 element, short key1, int key2) where T0 : BaseElement
		{
			return element.Tag;
		}

		[System.Security.SecuritySafeCritical]
		internal static string CombinePaths<T0, T1, T2, T3>(T2 path1, T1 path2, T0 path3, T3 path4, short key1, char key2)
			where T0 : class
			where T1 : class
			where T2 : class
			where T3 : class
		{
			// If a later part is rooted, Path.Combine drops the earlier ones, e.g. "a", "b",
			// @"C:\x", "y" gives @"C:\x\y"; a null part throws ArgumentNullException.
			IComparable result = Path.Combine((string)(object)path1, (string)(object)path2, (string)(object)path3, (string)(object)path4);
			return result as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static WorkflowItem LoadWorkflowItem<T0>(T0 fileName, char key1, short key2) where T0 : class
		{
			object result = WorkflowItem.ReadFromFileBinary((string)(object)fileName);
			// The as-cast gives null instead of throwing when the loaded object is not a
			// WorkflowItem.
			return result as WorkflowItem;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsSecurityDisposed<T0>(T0 security, char key1, short key2) where T0 : Security
		{
			return security.IsDisposed;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetLastPrice<T0>(T0 security, int key1, int key2) where T0 : Security
		{
			return security.Last;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType type, short key1, int key2) where T0 : GridPanel
		{
			panel.ExpandButtonType = type;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, short key1, short key2) where T0 : GridPanel
		{
			panel.FilterLevel = level;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.ComboBox.ObjectCollection GetComboItems<T0>(T0 combo, int key1, char key2) where T0 : ComboBoxEx
		{
			return combo.Items;
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetItemName<T0>(T0 item, short key1, int key2) where T0 : WorkflowItem
		{
			return item.Name;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetIntegerValue<T0>(T0 input, char key1, char key2) where T0 : IntegerInput
		{
			return input.Value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetVerifyZeroTick<T0>(T0 filters, bool value, short key1, char key2) where T0 : PriceFilters
		{
			filters.VerifyZeroTick = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static Process StartProcess<T0>(T0 fileName, int key1, int key2) where T0 : class
		{
			// Process.Start can return null when no new process is started, for example when the
			// file opens in an already running application, so callers must allow for a null
			// result.
			object result = Process.Start((string)(object)fileName);
			return (Process)result;
		}
	}
}
