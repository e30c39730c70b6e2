namespace SaxoBank.Resources.Controls.AccountDetails
{
	internal sealed partial class CtlAccountBalance
	{
		[global::System.Security.SecuritySafeCritical]
		internal static global::DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetGridItems<T0>(T0 container, int key, short salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridContainer
		{
			return (object)((global::DevComponents.DotNetBar.SuperGrid.GridContainer)container).Rows as global::DevComponents.DotNetBar.SuperGrid.GridItemsCollection;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::DevComponents.DotNetBar.SuperTabItem GetOrCreateTab<T0, T1>(T0 tabControl, T1 text, int key, int salt) where T0 : global::DevComponents.DotNetBar.SuperTabControl where T1 : class
		{
			global::DevComponents.DotNetBar.BaseItem result = ((global::DevComponents.DotNetBar.SuperTabControl)tabControl).CreateTab((string)(object)text);
			return (global::DevComponents.DotNetBar.SuperTabItem)(object)result;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetTreeLines<T0>(T0 panel, bool showTreeLines, int key, char salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			((global::DevComponents.DotNetBar.SuperGrid.GridPanel)panel).ShowTreeLines = showTreeLines;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetItemBorder<T0>(T0 style, global::DevComponents.DotNetBar.eBorderType border, short key, short salt) where T0 : global::DevComponents.DotNetBar.ItemStyle
		{
			((global::DevComponents.DotNetBar.ItemStyle)style).Border = border;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string FormatDate<T0>(ref global::System.DateTime date, T0 format, char key, char salt) where T0 : class
		{
			return date.ToString((string)(object)format);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string GetAccountName<T0>(T0 parameters, short key, char salt) where T0 : global::DataFeed.BrokerOrderParameters
		{
			return (object)parameters.Account as string;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void AddControlToLayout<T0, T1>(T1 controls, T0 control, int column, int row, char key, short salt) where T0 : global::System.Windows.Forms.Control where T1 : global::System.Windows.Forms.TableLayoutControlCollection
		{
			((global::System.Windows.Forms.TableLayoutControlCollection)controls).Add((global::System.Windows.Forms.Control)control, column, row);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetComboStyle<T0>(T0 comboBox, global::DevComponents.DotNetBar.eDotNetBarStyle style, char key, short salt) where T0 : global::DevComponents.DotNetBar.Controls.ComboBoxEx
		{
			((global::DevComponents.DotNetBar.Controls.ComboBoxEx)comboBox).Style = style;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static int CountDecimalDigits(double value, char key, short salt)
		{
			return global::calneVo.Extensions.GetDecimalDigits(value);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetBackColor<T0>(T0 control, global::System.Drawing.Color color, short key, int salt) where T0 : global::System.Windows.Forms.Control
		{
			((global::System.Windows.Forms.Control)control).BackColor = color;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::System.Drawing.Color GetHighlightColor(int key, short salt)
		{
			return global::System.Drawing.Color.PaleGreen;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetVisible<T0>(T0 control, bool visible, char key, char salt) where T0 : global::System.Windows.Forms.Control
		{
			((global::System.Windows.Forms.Control)control).Visible = visible;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetMultiSelect<T0>(T0 tree, bool multiSelect, char key, int salt) where T0 : global::DevComponents.AdvTree.AdvTree
		{
			((global::DevComponents.AdvTree.AdvTree)tree).MultiSelect = multiSelect;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::DevComponents.DotNetBar.SuperTabItem GetSelectedTab<T0>(T0 tabControl, char key, short salt) where T0 : global::DevComponents.DotNetBar.SuperTabControl
		{
			global::DevComponents.DotNetBar.BaseItem selected = ((global::DevComponents.DotNetBar.SuperTabControl)tabControl).SelectedTab;
			return (object)selected as global::DevComponents.DotNetBar.SuperTabItem;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetAbsoluteWidth<T0>(T0 width, int absolute, short key, short salt) where T0 : global::DevComponents.AdvTree.ColumnWidth
		{
			((global::DevComponents.AdvTree.ColumnWidth)width).Absolute = absolute;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::RestSharp.IRestRequest AddQueryParam<T0, T1, T2>(T2 request, T1 name, T0 value, char key, int salt) where T0 : class where T1 : class where T2 : global::RestSharp.RestRequest
		{
			object result = ((global::RestSharp.RestRequest)request).AddQueryParameter((string)(object)name, (string)(object)value);
			return (global::RestSharp.IRestRequest)result;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetContentLength<T0>(T0 request, long contentLength, int key, short salt) where T0 : global::System.Net.WebRequest
		{
			request.ContentLength = contentLength;
		}
	}
}
