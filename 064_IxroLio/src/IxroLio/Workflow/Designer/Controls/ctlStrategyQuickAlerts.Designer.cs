using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Edit.Frames;


namespace IxroLio.Workflow.Designer.Controls
{
	public partial class ctlStrategyQuickAlerts : AbstractPartControl
	{
		[System.Security.SecuritySafeCritical]
		internal static TableLayoutControlCollection GetTableControls<T0>(T0 m, int x, int y) where T0 : TableLayoutPanel
		{
			return m.Controls;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTextLineAlignment<T0>(T0 m, DevComponents.DotNetBar.eStyleTextAlignment x, short y, char z) where T0 : DevComponents.DotNetBar.ElementStyle
		{
			m.TextLineAlignment = x;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetExpandButtonVisible<T0>(T0 m, bool x, short y, char z) where T0 : DevComponents.DotNetBar.ExpandablePanel
		{
			m.ExpandButtonVisible = x;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsControlReady<T0>(T0 m, int x, int y) where T0 : Control
		{
			switch ((y ^ x) - 72)
			{
				case 0:
					return m.IsHandleCreated;
				case 1:
					return m.Focus();
				default:
					return false;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static WorkflowOperator GetOperator<T0>(T0 m, short x, int y) where T0 : WorkflowOperatorClass
		{
			return m.Operator;
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetConditionText<T0>(T0 m, int x, char y) where T0 : WorkflowCondition
		{
			switch ((y ^ x) - 121)
			{
				case 0:
					return m.Abbreviation;
				case 1:
					return m.Preview;
				default:
					return null;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSourceWorkflowId<T0>(T0 m, Guid x, short y, int z) where T0 : WorkflowOperand
		{
			m.SourceWorkflowID = x;
		}

		[System.Security.SecuritySafeCritical]
		internal static WorkflowItem GetOwnerItem<T0>(T0 m, int x, int y) where T0 : WorkflowCondition
		{
			return (WorkflowItem)m.Owner;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetPopupStyle<T0>(T0 m, DevComponents.DotNetBar.eDotNetBarStyle x, int y, short z) where T0 : DevComponents.DotNetBar.PopupItemControl
		{
			m.Style = x;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetAutoCompleteMode<T0>(T0 m, System.Windows.Forms.AutoCompleteMode x, int y, short z) where T0 : System.Windows.Forms.ComboBox
		{
			m.AutoCompleteMode = x;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetGridLines<T0>(T0 m, DevComponents.DotNetBar.SuperGrid.GridLines x, short y, char z) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			m.GridLines = x;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SaveItem<T0, T1>(T1 m, T0 x, int y, char z) where T0 : WorkflowExecutor where T1 : ctlWorkflowItemBaseEditor
		{
			m.Save(x);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSplitterColors<T0>(T0 m, Color x, char y, char z) where T0 : DevComponents.DotNetBar.ExpandableSplitter
		{
			switch ((y ^ z) - 101)
			{
				case 0:
					m.BackColor = x;
					break;
				case 1:
					m.BackColor2 = x;
					break;
				case 2:
					m.HotBackColor = x;
					break;
				case 3:
					m.HotExpandLineColor = x;
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSplitterColorSchemePart<T0>(T0 m, DevComponents.DotNetBar.eColorSchemePart x, char y, short z) where T0 : DevComponents.DotNetBar.ExpandableSplitter
		{
			switch ((y ^ z) - 8)
			{
				case 0:
					m.BackColor2SchemePart = x;
					break;
				case 1:
					m.ExpandFillColorSchemePart = x;
					break;
				case 2:
					m.ExpandLineColorSchemePart = x;
					break;
				case 3:
					m.GripDarkColorSchemePart = x;
					break;
				case 4:
					m.HotExpandLineColorSchemePart = x;
					break;
				case 5:
					m.HotGripLightColorSchemePart = x;
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSplitterStyle<T0>(T0 m, DevComponents.DotNetBar.eSplitterStyle x, short y, short z) where T0 : DevComponents.DotNetBar.ExpandableSplitter
		{
			m.Style = x;
		}

		[System.Security.SecuritySafeCritical]
		internal static IEnumerator GetElementEnumerator<T0>(T0 m, int x, char y) where T0 : ArrangedElementCollection
		{
			return m.GetEnumerator();
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetRepeatCount<T0>(T0 m, char x, short y) where T0 : WorkflowExecutor
		{
			return m.RepeatCount;
		}
	}
}
