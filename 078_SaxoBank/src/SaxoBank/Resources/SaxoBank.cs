using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.AdvTree;

namespace SaxoBank.Resources
{
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed class SaxoBank
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal SaxoBank()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("SaxoBank.Resources.SaxoBank", typeof(SaxoBank).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string SaxoBank_ClosePositions_ErrorFormatTrace { get { return ResourceManager.GetString("SaxoBank_ClosePositions_ErrorFormatTrace", resourceCulture); } }
		internal static string SaxoBank_ClosePositions_ErrorFormatTraceTwoParameters { get { return ResourceManager.GetString("SaxoBank_ClosePositions_ErrorFormatTraceTwoParameters", resourceCulture); } }
		internal static string SaxoBank_SendPreparedOrder_OrderAddedWithId { get { return ResourceManager.GetString("SaxoBank_SendPreparedOrder_OrderAddedWithId", resourceCulture); } }
		internal static string Order_Cancel_Failed_Debug1 { get { return ResourceManager.GetString("Order_Cancel_Failed_Debug1", resourceCulture); } }
		internal static string Order_Cancel_Failed_Debug2 { get { return ResourceManager.GetString("Order_Cancel_Failed_Debug2", resourceCulture); } }
		internal static string Order_Cancel_Failed_Debug3 { get { return ResourceManager.GetString("Order_Cancel_Failed_Debug3", resourceCulture); } }
		internal static string Order_Cancel_Failed_Debug4 { get { return ResourceManager.GetString("Order_Cancel_Failed_Debug4", resourceCulture); } }
		internal static string LocalizedText01() { return ResourceManager.GetString("LocalizedText01", resourceCulture); }
		internal static string LocalizedText02() { return ResourceManager.GetString("LocalizedText02", resourceCulture); }
		internal static string LocalizedText03() { return ResourceManager.GetString("LocalizedText03", resourceCulture); }
		internal static string LocalizedText04() { return ResourceManager.GetString("LocalizedText04", resourceCulture); }
		internal static string LocalizedText05() { return ResourceManager.GetString("LocalizedText05", resourceCulture); }
		internal static string LocalizedText06() { return ResourceManager.GetString("LocalizedText06", resourceCulture); }
		internal static string LocalizedText07() { return ResourceManager.GetString("LocalizedText07", resourceCulture); }
		internal static string LocalizedText08() { return ResourceManager.GetString("LocalizedText08", resourceCulture); }
		internal static string LocalizedText09() { return ResourceManager.GetString("LocalizedText09", resourceCulture); }
		internal static string LocalizedText10() { return ResourceManager.GetString("LocalizedText10", resourceCulture); }
		internal static string LocalizedText11() { return ResourceManager.GetString("LocalizedText11", resourceCulture); }
		internal static string LocalizedText12() { return ResourceManager.GetString("LocalizedText12", resourceCulture); }
		internal static string LocalizedText13() { return ResourceManager.GetString("LocalizedText13", resourceCulture); }
		internal static string LocalizedText14() { return ResourceManager.GetString("LocalizedText14", resourceCulture); }
		internal static string LocalizedText15() { return ResourceManager.GetString("LocalizedText15", resourceCulture); }
		internal static string LocalizedText16() { return ResourceManager.GetString("LocalizedText16", resourceCulture); }
		internal static string LocalizedText17() { return ResourceManager.GetString("LocalizedText17", resourceCulture); }
		internal static string LocalizedText18() { return ResourceManager.GetString("LocalizedText18", resourceCulture); }
		internal static string LocalizedText19() { return ResourceManager.GetString("LocalizedText19", resourceCulture); }
		internal static string LocalizedText20() { return ResourceManager.GetString("LocalizedText20", resourceCulture); }
		internal static string LocalizedText21() { return ResourceManager.GetString("LocalizedText21", resourceCulture); }
		internal static string LocalizedText22() { return ResourceManager.GetString("LocalizedText22", resourceCulture); }
		internal static string LocalizedText23() { return ResourceManager.GetString("LocalizedText23", resourceCulture); }
		internal static string LocalizedText24() { return ResourceManager.GetString("LocalizedText24", resourceCulture); }
		internal static string LocalizedText25() { return ResourceManager.GetString("LocalizedText25", resourceCulture); }
		internal static string LocalizedText26() { return ResourceManager.GetString("LocalizedText26", resourceCulture); }
		internal static string LocalizedText27() { return ResourceManager.GetString("LocalizedText27", resourceCulture); }
		internal static string LocalizedText28() { return ResourceManager.GetString("LocalizedText28", resourceCulture); }
		internal static string LocalizedText29() { return ResourceManager.GetString("LocalizedText29", resourceCulture); }
		internal static string LocalizedText30() { return ResourceManager.GetString("LocalizedText30", resourceCulture); }
		internal static string LocalizedText31() { return ResourceManager.GetString("LocalizedText31", resourceCulture); }
		internal static string LocalizedText32() { return ResourceManager.GetString("LocalizedText32", resourceCulture); }
		internal static string LocalizedText33() { return ResourceManager.GetString("LocalizedText33", resourceCulture); }
		internal static string LocalizedText34() { return ResourceManager.GetString("LocalizedText34", resourceCulture); }
		internal static string LocalizedText35() { return ResourceManager.GetString("LocalizedText35", resourceCulture); }
		internal static string LocalizedText36() { return ResourceManager.GetString("LocalizedText36", resourceCulture); }
		internal static string LocalizedText37() { return ResourceManager.GetString("LocalizedText37", resourceCulture); }
		internal static string LocalizedText38() { return ResourceManager.GetString("LocalizedText38", resourceCulture); }
		internal static string LocalizedText39() { return ResourceManager.GetString("LocalizedText39", resourceCulture); }
		internal static string LocalizedText40() { return ResourceManager.GetString("LocalizedText40", resourceCulture); }
		internal static string LocalizedText41() { return ResourceManager.GetString("LocalizedText41", resourceCulture); }
		internal static string LocalizedText42() { return ResourceManager.GetString("LocalizedText42", resourceCulture); }
		internal static string LocalizedText43() { return ResourceManager.GetString("LocalizedText43", resourceCulture); }
		internal static string LocalizedText44() { return ResourceManager.GetString("LocalizedText44", resourceCulture); }
		internal static string LocalizedText45() { return ResourceManager.GetString("LocalizedText45", resourceCulture); }
		internal static string LocalizedText46() { return ResourceManager.GetString("LocalizedText46", resourceCulture); }
		internal static string LocalizedText47() { return ResourceManager.GetString("LocalizedText47", resourceCulture); }
		internal static string LocalizedText48() { return ResourceManager.GetString("LocalizedText48", resourceCulture); }
		internal static string LocalizedText49() { return ResourceManager.GetString("LocalizedText49", resourceCulture); }
		internal static string LocalizedText50() { return ResourceManager.GetString("LocalizedText50", resourceCulture); }
		internal static string LocalizedText51() { return ResourceManager.GetString("LocalizedText51", resourceCulture); }
		internal static string LocalizedText52() { return ResourceManager.GetString("LocalizedText52", resourceCulture); }
		internal static string LocalizedText53() { return ResourceManager.GetString("LocalizedText53", resourceCulture); }
		internal static string LocalizedText54() { return ResourceManager.GetString("LocalizedText54", resourceCulture); }
		internal static string LocalizedText55() { return ResourceManager.GetString("LocalizedText55", resourceCulture); }
		internal static string LocalizedText56() { return ResourceManager.GetString("LocalizedText56", resourceCulture); }
		internal static string LocalizedText57() { return ResourceManager.GetString("LocalizedText57", resourceCulture); }
		internal static string LocalizedText58() { return ResourceManager.GetString("LocalizedText58", resourceCulture); }
		internal static string LocalizedText59() { return ResourceManager.GetString("LocalizedText59", resourceCulture); }
		internal static string LocalizedText60() { return ResourceManager.GetString("LocalizedText60", resourceCulture); }
		internal static string LocalizedText61() { return ResourceManager.GetString("LocalizedText61", resourceCulture); }
		internal static string LocalizedText62() { return ResourceManager.GetString("LocalizedText62", resourceCulture); }
		internal static string LocalizedText63() { return ResourceManager.GetString("LocalizedText63", resourceCulture); }
		internal static string LocalizedText64() { return ResourceManager.GetString("LocalizedText64", resourceCulture); }
		internal static string LocalizedText65() { return ResourceManager.GetString("LocalizedText65", resourceCulture); }

		internal static void SetColumnAllowEdit<T0>(T0 column, bool allowEdit, char key1, char key2) where T0 : GridColumn
		{
			column.AllowEdit = allowEdit;
		}

		internal static string GetItemText<T0>(T0 item, short key1, short key2) where T0 : BaseItem
		{
			return item.Text;
		}

		internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, int key1, short key2) where T0 : SuperTabControl
		{
			tabControl.SelectedTabIndex = index;
		}

		internal static int GetEnvironment(short key1, short key2)
		{
			return beeSettings.Saxo.Environment;
		}

		internal static void SetCheckedState<T0>(T0 checkBox, bool isChecked, int key1, char key2) where T0 : CheckBoxX
		{
			checkBox.Checked = isChecked;
		}

		internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class
		{
			return string.Concat((string)(object)first, (string)(object)second);
		}

		internal static global::System.Drawing.Color GetDefaultColor(short selector, int key)
		{
			return ((key ^ selector) - 15) == 0 ? global::System.Drawing.Color.LightSkyBlue : global::System.Drawing.Color.Black;
		}

		internal static Delegate CombineDelegates<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : Delegate where T1 : Delegate
		{
			return Delegate.Combine(first, second);
		}

		internal static string ReplaceText<T0, T1, T2>(T1 text, T0 oldValue, T2 newValue, char key1, char key2) where T0 : class where T1 : class where T2 : class
		{
			return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
		}

		internal static DateTime GetCurrentTime(int key1, short key2)
		{
			return DateTime.Now;
		}

		internal static void SetThreadSafeFlag<T0>(T0 flag, bool value, char key1, char key2) where T0 : ThreadSafeBool
		{
			flag.Value = value;
		}

		internal static CellCollection GetNodeCells<T0>(T0 node, char key1, int key2) where T0 : Node
		{
			return node.Cells;
		}

		internal static NodeCollection GetSelectedNodes<T0>(T0 tree, int key1, int key2) where T0 : DevComponents.AdvTree.AdvTree
		{
			return tree.SelectedNodes;
		}

		internal static bool IsNodeSelected<T0>(T0 node, int key1, short key2) where T0 : Node
		{
			return node.IsSelected;
		}

		internal static void LogDebugMessage<T0, T1, T2, T3>(T1 logger, T3 format, T0 arg0, T2 arg1, char key1, int key2) where T1 : zalneBex.Logger where T3 : class
		{
			logger.DebugFormat((string)(object)format, (object)arg0, (object)arg1);
		}

		internal static void SetFilledQuantity<T0>(T0 order, double quantity, char key1, char key2) where T0 : RealMarketOrder
		{
			order.FilledQuantity = quantity;
		}

		internal static Process StartProcess<T0>(T0 fileName, short key1, char key2) where T0 : class
		{
			return Process.Start((string)(object)fileName);
		}

		internal static string GetPaperTradingMessage(int selector = 0, short key = 0)
		{
			if (((key ^ selector) - 2) == 0)
			{
				return (string)(object)UserFolders.AppData;
			}
			return DataFeedUtils.GetPaperTradingOnlyMessage();
		}

		internal static void ShowRealTimeWarning<T0>(T0 feed, int connections, int maxConnections, char key1, short key2) where T0 : IDataFeed
		{
			DataManager.DisplayRealTimeConnectionsWarning(feed, connections, maxConnections);
		}

		internal static void InvokeMultiLegCompleted<T0, T1>(OnMultiLegSubscriptionCompletedDelegate callback, T0 symbol, SubscriptionConnectionResult result, int key1, char key2) where T0 : MultiLegSymbol
		{
			callback.Invoke(symbol, result);
		}

		internal static void ReloadSharedData(char key1, int key2)
		{
			SymbolManagerConnector.Connection.ReadSharedDataIfNotAvailable();
		}
	}
}
